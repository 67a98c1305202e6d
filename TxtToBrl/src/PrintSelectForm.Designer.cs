namespace TxtToBrl
{
  partial class PrintSelectForm
  {
    /// <summary>
    /// 必要なデザイナ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows フォーム デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintSelectForm));
        this.grpList = new System.Windows.Forms.GroupBox();
        this.rdoList5 = new System.Windows.Forms.RadioButton();
        this.rdoList4 = new System.Windows.Forms.RadioButton();
        this.rdoList3 = new System.Windows.Forms.RadioButton();
        this.rdoList2 = new System.Windows.Forms.RadioButton();
        this.rdoList1 = new System.Windows.Forms.RadioButton();
        this.label1 = new System.Windows.Forms.Label();
        this.btnPreview = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.grpPrint = new System.Windows.Forms.GroupBox();
        this.label4 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.rtxtNote = new System.Windows.Forms.RichTextBox();
        this.cmbFile = new System.Windows.Forms.ComboBox();
        this.label2 = new System.Windows.Forms.Label();
        this.btnFile = new System.Windows.Forms.Button();
        this.rdoPrint2 = new System.Windows.Forms.RadioButton();
        this.rdoPrint1 = new System.Windows.Forms.RadioButton();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.btnPrint = new System.Windows.Forms.Button();
        this.pnlPrintView = new System.Windows.Forms.Panel();
        this.richTextBox1 = new System.Windows.Forms.RichTextBox();
        this.btnZoom = new System.Windows.Forms.Button();
        this.btnSmall = new System.Windows.Forms.Button();
        this.btnNextPage = new System.Windows.Forms.Button();
        this.btnBackPage = new System.Windows.Forms.Button();
        this.printPreviewControl1 = new System.Windows.Forms.PrintPreviewControl();
        this.grpList.SuspendLayout();
        this.grpPrint.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.pnlPrintView.SuspendLayout();
        this.SuspendLayout();
        // 
        // grpList
        // 
        this.grpList.Controls.Add(this.rdoList5);
        this.grpList.Controls.Add(this.rdoList4);
        this.grpList.Controls.Add(this.rdoList3);
        this.grpList.Controls.Add(this.rdoList2);
        this.grpList.Controls.Add(this.rdoList1);
        this.grpList.Location = new System.Drawing.Point(12, 12);
        this.grpList.Name = "grpList";
        this.grpList.Size = new System.Drawing.Size(201, 134);
        this.grpList.TabIndex = 0;
        this.grpList.TabStop = false;
        this.grpList.Text = "印刷するリストの種類";
        // 
        // rdoList5
        // 
        this.rdoList5.AutoSize = true;
        this.rdoList5.Location = new System.Drawing.Point(12, 108);
        this.rdoList5.Name = "rdoList5";
        this.rdoList5.Size = new System.Drawing.Size(109, 16);
        this.rdoList5.TabIndex = 4;
        this.rdoList5.TabStop = true;
        this.rdoList5.Text = "分かち書きのリスト";
        this.rdoList5.UseVisualStyleBackColor = true;
        this.rdoList5.CheckedChanged += new System.EventHandler(this.rdoList_CheckedChanged);
        // 
        // rdoList4
        // 
        this.rdoList4.AutoSize = true;
        this.rdoList4.Location = new System.Drawing.Point(12, 86);
        this.rdoList4.Name = "rdoList4";
        this.rdoList4.Size = new System.Drawing.Size(81, 16);
        this.rdoList4.TabIndex = 3;
        this.rdoList4.TabStop = true;
        this.rdoList4.Text = "原文のリスト";
        this.rdoList4.UseVisualStyleBackColor = true;
        this.rdoList4.CheckedChanged += new System.EventHandler(this.rdoList_CheckedChanged);
        // 
        // rdoList3
        // 
        this.rdoList3.AutoSize = true;
        this.rdoList3.Location = new System.Drawing.Point(12, 64);
        this.rdoList3.Name = "rdoList3";
        this.rdoList3.Size = new System.Drawing.Size(165, 16);
        this.rdoList3.TabIndex = 2;
        this.rdoList3.TabStop = true;
        this.rdoList3.Text = "原文と分かち書きの対比リスト";
        this.rdoList3.UseVisualStyleBackColor = true;
        this.rdoList3.CheckedChanged += new System.EventHandler(this.rdoList_CheckedChanged);
        // 
        // rdoList2
        // 
        this.rdoList2.AutoSize = true;
        this.rdoList2.Location = new System.Drawing.Point(12, 42);
        this.rdoList2.Name = "rdoList2";
        this.rdoList2.Size = new System.Drawing.Size(165, 16);
        this.rdoList2.TabIndex = 1;
        this.rdoList2.TabStop = true;
        this.rdoList2.Text = "分かち書きと六点の併記リスト";
        this.rdoList2.UseVisualStyleBackColor = true;
        this.rdoList2.CheckedChanged += new System.EventHandler(this.rdoList_CheckedChanged);
        // 
        // rdoList1
        // 
        this.rdoList1.AutoSize = true;
        this.rdoList1.Location = new System.Drawing.Point(12, 20);
        this.rdoList1.Name = "rdoList1";
        this.rdoList1.Size = new System.Drawing.Size(114, 16);
        this.rdoList1.TabIndex = 0;
        this.rdoList1.TabStop = true;
        this.rdoList1.Text = "六点イメージ・リスト";
        this.rdoList1.UseVisualStyleBackColor = true;
        this.rdoList1.CheckedChanged += new System.EventHandler(this.rdoList_CheckedChanged);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(222, 5);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(63, 12);
        this.label1.TabIndex = 1;
        this.label1.Text = "リストの見本";
        this.label1.Visible = false;
        // 
        // btnPreview
        // 
        this.btnPreview.Location = new System.Drawing.Point(24, 226);
        this.btnPreview.Name = "btnPreview";
        this.btnPreview.Size = new System.Drawing.Size(109, 31);
        this.btnPreview.TabIndex = 3;
        this.btnPreview.Text = "印刷プレビュー(&V)";
        this.btnPreview.UseVisualStyleBackColor = true;
        this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(664, 91);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(85, 31);
        this.btnCancel.TabIndex = 4;
        this.btnCancel.Text = "キャンセル(&C)";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // grpPrint
        // 
        this.grpPrint.Controls.Add(this.label4);
        this.grpPrint.Controls.Add(this.label3);
        this.grpPrint.Controls.Add(this.rtxtNote);
        this.grpPrint.Controls.Add(this.cmbFile);
        this.grpPrint.Controls.Add(this.label2);
        this.grpPrint.Controls.Add(this.btnFile);
        this.grpPrint.Controls.Add(this.rdoPrint2);
        this.grpPrint.Controls.Add(this.rdoPrint1);
        this.grpPrint.Location = new System.Drawing.Point(12, 163);
        this.grpPrint.Name = "grpPrint";
        this.grpPrint.Size = new System.Drawing.Size(737, 53);
        this.grpPrint.TabIndex = 2;
        this.grpPrint.TabStop = false;
        this.grpPrint.Text = "印刷の対象となる文書";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Enabled = false;
        this.label4.Font = new System.Drawing.Font("MS UI Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
        this.label4.ForeColor = System.Drawing.Color.Blue;
        this.label4.Location = new System.Drawing.Point(491, 66);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(239, 11);
        this.label4.TabIndex = 7;
        this.label4.Text = "▼をクリックすると、最近使ったファイルが表示されます↓";
        this.label4.Visible = false;
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Enabled = false;
        this.label3.Font = new System.Drawing.Font("MS UI Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
        this.label3.ForeColor = System.Drawing.Color.Blue;
        this.label3.Location = new System.Drawing.Point(214, 63);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(238, 11);
        this.label3.TabIndex = 6;
        this.label3.Text = "←参照をクリックすると、保存文書を開く画面になります";
        this.label3.Visible = false;
        // 
        // rtxtNote
        // 
        this.rtxtNote.BackColor = System.Drawing.SystemColors.Control;
        this.rtxtNote.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.rtxtNote.Enabled = false;
        this.rtxtNote.ForeColor = System.Drawing.Color.DarkRed;
        this.rtxtNote.Location = new System.Drawing.Point(31, 118);
        this.rtxtNote.Name = "rtxtNote";
        this.rtxtNote.ReadOnly = true;
        this.rtxtNote.Size = new System.Drawing.Size(700, 88);
        this.rtxtNote.TabIndex = 5;
        this.rtxtNote.TabStop = false;
        this.rtxtNote.Text = "六点イメージ・リストを印刷する場合は、bestの文書ファイルを指定してください。\n併記リストを印刷する場合は、bestの文書ファイルを指定してください。\n対比リストを印刷する場合は、bestの文書ファイルを指定してください。\n原文のリストを印刷する場合は、txt,bestの文書ファイルを指定してください。\n" +
            "分かち書きのリストを印刷する場合は、bestの文書ファイルを指定してください。";
        this.rtxtNote.Visible = false;
        // 
        // cmbFile
        // 
        this.cmbFile.Enabled = false;
        this.cmbFile.FormattingEnabled = true;
        this.cmbFile.Location = new System.Drawing.Point(93, 82);
        this.cmbFile.Name = "cmbFile";
        this.cmbFile.Size = new System.Drawing.Size(638, 20);
        this.cmbFile.TabIndex = 4;
        this.cmbFile.Visible = false;
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Enabled = false;
        this.label2.Location = new System.Drawing.Point(41, 85);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(41, 12);
        this.label2.TabIndex = 3;
        this.label2.Text = "文書名";
        this.label2.Visible = false;
        // 
        // btnFile
        // 
        this.btnFile.Enabled = false;
        this.btnFile.Location = new System.Drawing.Point(157, 56);
        this.btnFile.Name = "btnFile";
        this.btnFile.Size = new System.Drawing.Size(55, 23);
        this.btnFile.TabIndex = 2;
        this.btnFile.Text = "参照(&R)";
        this.btnFile.UseVisualStyleBackColor = true;
        this.btnFile.Visible = false;
        this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
        // 
        // rdoPrint2
        // 
        this.rdoPrint2.AutoSize = true;
        this.rdoPrint2.Enabled = false;
        this.rdoPrint2.Location = new System.Drawing.Point(12, 58);
        this.rdoPrint2.Name = "rdoPrint2";
        this.rdoPrint2.Size = new System.Drawing.Size(141, 16);
        this.rdoPrint2.TabIndex = 1;
        this.rdoPrint2.TabStop = true;
        this.rdoPrint2.Text = "保存してある文書を印刷";
        this.rdoPrint2.UseVisualStyleBackColor = true;
        this.rdoPrint2.Visible = false;
        // 
        // rdoPrint1
        // 
        this.rdoPrint1.AutoSize = true;
        this.rdoPrint1.Location = new System.Drawing.Point(12, 24);
        this.rdoPrint1.Name = "rdoPrint1";
        this.rdoPrint1.Size = new System.Drawing.Size(200, 16);
        this.rdoPrint1.TabIndex = 0;
        this.rdoPrint1.TabStop = true;
        this.rdoPrint1.Text = "現在作業中で開いている文書を印刷";
        this.rdoPrint1.UseVisualStyleBackColor = true;
        // 
        // pictureBox1
        // 
        this.pictureBox1.Location = new System.Drawing.Point(224, 20);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(434, 126);
        this.pictureBox1.TabIndex = 6;
        this.pictureBox1.TabStop = false;
        this.pictureBox1.Visible = false;
        // 
        // btnPrint
        // 
        this.btnPrint.Location = new System.Drawing.Point(664, 37);
        this.btnPrint.Name = "btnPrint";
        this.btnPrint.Size = new System.Drawing.Size(85, 31);
        this.btnPrint.TabIndex = 8;
        this.btnPrint.Text = "印刷(&P)";
        this.btnPrint.UseVisualStyleBackColor = true;
        this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
        // 
        // pnlPrintView
        // 
        this.pnlPrintView.Controls.Add(this.richTextBox1);
        this.pnlPrintView.Controls.Add(this.btnZoom);
        this.pnlPrintView.Controls.Add(this.btnSmall);
        this.pnlPrintView.Controls.Add(this.btnNextPage);
        this.pnlPrintView.Controls.Add(this.btnBackPage);
        this.pnlPrintView.Controls.Add(this.printPreviewControl1);
        this.pnlPrintView.Location = new System.Drawing.Point(12, 243);
        this.pnlPrintView.Name = "pnlPrintView";
        this.pnlPrintView.Size = new System.Drawing.Size(739, 718);
        this.pnlPrintView.TabIndex = 11;
        // 
        // richTextBox1
        // 
        this.richTextBox1.Location = new System.Drawing.Point(139, 9);
        this.richTextBox1.Name = "richTextBox1";
        this.richTextBox1.ReadOnly = true;
        this.richTextBox1.Size = new System.Drawing.Size(73, 20);
        this.richTextBox1.TabIndex = 16;
        this.richTextBox1.Text = "";
        this.richTextBox1.Visible = false;
        // 
        // btnZoom
        // 
        this.btnZoom.Location = new System.Drawing.Point(455, 6);
        this.btnZoom.Name = "btnZoom";
        this.btnZoom.Size = new System.Drawing.Size(75, 23);
        this.btnZoom.TabIndex = 15;
        this.btnZoom.Text = "拡大(&Z)";
        this.btnZoom.UseVisualStyleBackColor = true;
        this.btnZoom.Click += new System.EventHandler(this.btnZoom_Click);
        // 
        // btnSmall
        // 
        this.btnSmall.Location = new System.Drawing.Point(374, 6);
        this.btnSmall.Name = "btnSmall";
        this.btnSmall.Size = new System.Drawing.Size(75, 23);
        this.btnSmall.TabIndex = 14;
        this.btnSmall.Text = "縮小(&S)";
        this.btnSmall.UseVisualStyleBackColor = true;
        this.btnSmall.Click += new System.EventHandler(this.btnSmall_Click);
        // 
        // btnNextPage
        // 
        this.btnNextPage.Location = new System.Drawing.Point(652, 6);
        this.btnNextPage.Name = "btnNextPage";
        this.btnNextPage.Size = new System.Drawing.Size(75, 23);
        this.btnNextPage.TabIndex = 13;
        this.btnNextPage.Text = "次ページ'(&N)";
        this.btnNextPage.UseVisualStyleBackColor = true;
        this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
        // 
        // btnBackPage
        // 
        this.btnBackPage.Location = new System.Drawing.Point(571, 6);
        this.btnBackPage.Name = "btnBackPage";
        this.btnBackPage.Size = new System.Drawing.Size(75, 23);
        this.btnBackPage.TabIndex = 12;
        this.btnBackPage.Text = "前ページ(&B)";
        this.btnBackPage.UseVisualStyleBackColor = true;
        this.btnBackPage.Click += new System.EventHandler(this.btnBackPage_Click);
        // 
        // printPreviewControl1
        // 
        this.printPreviewControl1.AutoZoom = false;
        this.printPreviewControl1.Location = new System.Drawing.Point(1, 32);
        this.printPreviewControl1.Name = "printPreviewControl1";
        this.printPreviewControl1.Size = new System.Drawing.Size(737, 682);
        this.printPreviewControl1.TabIndex = 11;
        // 
        // PrintSelectForm
        // 
        this.AcceptButton = this.btnPreview;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(763, 969);
        this.Controls.Add(this.btnPrint);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.grpPrint);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnPreview);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.grpList);
        this.Controls.Add(this.pnlPrintView);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.Name = "PrintSelectForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "印刷設定";
        this.Load += new System.EventHandler(this.PrintSelectForm_Load);
        this.grpList.ResumeLayout(false);
        this.grpList.PerformLayout();
        this.grpPrint.ResumeLayout(false);
        this.grpPrint.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.pnlPrintView.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion

    private System.Windows.Forms.GroupBox grpList;
    private System.Windows.Forms.RadioButton rdoList5;
    private System.Windows.Forms.RadioButton rdoList4;
    private System.Windows.Forms.RadioButton rdoList3;
    private System.Windows.Forms.RadioButton rdoList2;
    private System.Windows.Forms.RadioButton rdoList1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnPreview;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.GroupBox grpPrint;
    private System.Windows.Forms.RichTextBox rtxtNote;
    private System.Windows.Forms.ComboBox cmbFile;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button btnFile;
    private System.Windows.Forms.RadioButton rdoPrint2;
    private System.Windows.Forms.RadioButton rdoPrint1;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Button btnPrint;
    private System.Windows.Forms.Panel pnlPrintView;
    private System.Windows.Forms.Button btnNextPage;
    private System.Windows.Forms.Button btnBackPage;
    private System.Windows.Forms.PrintPreviewControl printPreviewControl1;
    private System.Windows.Forms.Button btnZoom;
    private System.Windows.Forms.Button btnSmall;
    private System.Windows.Forms.RichTextBox richTextBox1;
  }
}
