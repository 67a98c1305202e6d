/*
 * Shows the static clsTenyaku.AnalysList as a two-root tree in a small dialog. On load, the first
 * two list entries become the root nodes and are removed from the list itself. Every remaining
 * line goes under the second root, at a depth set by its count of tab characters. The tree's font
 * size is then taken from clsTenyaku.GenFontSize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TxtToBrl
{
  public class AnalysForm : Form
  {
    private IContainer components = null;
    private Button btnClose;
    private TreeView treeView1;

    public AnalysForm()
    {
      InitializeComponent();
    }

    private void AnalysForm_Load(object sender, EventArgs e)
    {
      // Starts at -1 so the first line always counts as deeper; tn is the node that siblings are
      // added to, and tnl is the previous line's node.
      int iNumOld = -1;
      TreeNode tn = null;
      TreeNode tnl = null;
      TreeNode tnA = new TreeNode(clsTenyaku.AnalysList[0]);
      TreeNode tnr = new TreeNode(clsTenyaku.AnalysList[1]);
      // Index 0 is removed twice because the list shifts after each removal.
      clsTenyaku.AnalysList.RemoveAt(0);
      clsTenyaku.AnalysList.RemoveAt(0);
      tn = tnr;
      foreach (String line in clsTenyaku.AnalysList)
      {
        int iNum = 0;
        foreach (char ch in line)
        {
          if (ch == '\t')
          {
            iNum++;
          }
        }
        // Strips as many leading characters as there were tabs, which assumes every tab is at the
        // start of the line.
        TreeNode tmpNode = new TreeNode(line.Substring(iNum));

        // For "A", "\tB", "\t\tC": A is held in tnl; B is put under A and A under the second root;
        // C is put under B.
        if (iNum > iNumOld)
        {
          if (tnl != null)
          {
            // 親が子のノードになる
            tmpNode.Tag = true;
            tnl.Nodes.Add(tmpNode);
            // Tag true marks a node already added to a parent, so no node is added twice.
            if (tnl.Tag == null)
            {
              tnl.Tag = true;
              tn.Nodes.Add(tnl);
            }
            tn = tnl;
          }
          tnl = tmpNode;
          iNumOld = iNum;
        } else if (iNum <= 1)
        {
          // 0か1の場合、改ページ
          if (iNumOld <= 1 && tnl.Tag == null)
          {
            tnr.Nodes.Add(tnl);
          }
          tn = tnr;
          tnl = tmpNode;
          iNumOld = iNum;
        } else if (iNum < iNumOld)
        {
          // Climbs one parent for each level of indent lost.
          for (int i = iNumOld; i > iNum; i--)
          {
            if (tnl != null)
            {
              tnl = tnl.Parent;
              tn = tn.Parent;
            }
          }
          tmpNode.Tag = true;
          tn.Nodes.Add(tmpNode);
          tnl = tmpNode;
          iNumOld = iNum;
        }
        else
        {
          if (tnl.Tag == null)
          {
            tnl.Tag = true;
            tn.Nodes.Add(tnl);
          }

          tnl = tmpNode;
        }
      }
      // The last line's node may still be waiting to be added.
      if (tnl != null && tnl.Tag == null)
      {
        tn.Nodes.Add(tnl);
      }
      treeView1.Nodes.Add(tnA);
      treeView1.Nodes.Add(tnr);
      Font fontOld = treeView1.Font;
      treeView1.Font = new Font(fontOld.Name, clsTenyaku.GenFontSize, fontOld.Style);
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(AnalysForm));
      btnClose = new Button();
      treeView1 = new TreeView();
      SuspendLayout();
      btnClose.Location = new Point(21, 1);
      btnClose.Name = "btnClose";
      btnClose.Size = new Size(54, 21);
      btnClose.TabIndex = 0;
      btnClose.Text = "閉じる";
      btnClose.UseVisualStyleBackColor = true;
      btnClose.Click += btnClose_Click;
      treeView1.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
      treeView1.Location = new Point(-1, 22);
      treeView1.Name = "treeView1";
      treeView1.Size = new Size(547, 325);
      treeView1.TabIndex = 1;
      AutoScaleDimensions = new SizeF(6f, 12f);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(546, 347);
      Controls.Add(treeView1);
      Controls.Add(btnClose);
      Icon = (Icon)resources.GetObject("$this.Icon");
      MaximizeBox = false;
      Name = "AnalysForm";
      ShowInTaskbar = false;
      Text = "解析リスト";
      Load += AnalysForm_Load;
      ResumeLayout(false);
    }
  }
}
