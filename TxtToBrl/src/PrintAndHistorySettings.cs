using System;
using System.Collections.Generic;

namespace TxtToBrl
{
  /// <summary>
  /// 印刷設定 (entry [8] of the settings list). No setting is stored yet; the class keeps its
  /// place in the list, and XmlSerializer ignores elements it does not know.
  /// </summary>
  [Serializable]
  public class PrintSettings
  {
    public PrintSettings()
    {
    }
  }
  /// <summary>
  /// ファイル履歴 (entry [10] of the settings list): the recent files, newest first, behind
  /// clsTenyaku.lstFileHistory.
  /// </summary>
  [Serializable]
  public class FileHistory
  {
    public List<string> Files { get; set; } = new List<string>();

    public FileHistory()
    {
    }
  }
}
