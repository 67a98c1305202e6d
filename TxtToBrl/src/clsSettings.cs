/*
 * Saves and loads the application's settings as XML files under the user's roaming
 * application-data folder, and reads timestamps from that folder. LoadFromXmlFile and
 * SaveToXmlFile both get their file path from GetSettingPath. They then run an XmlSerializer over
 * an ArrayList whose elements may be any of the settings classes declared below. After a save,
 * setAccessCtrl adds a permission rule to the file. Each settings class pairs private fields with
 * public read/write properties and loads its DEFAULT_ constants in its constructor, so
 * deserialization starts from defaults and overwrites only the values found in the file.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;

namespace TxtToBrl
{
  public class clsSettings
  {
    // 設定ファイルを読み込んでデシリアライズする。
    public static int LoadFromXmlFile<T>(ref T Instance, string dir, string fname)
    {
      // bCreate is true, so a missing folder is created; if GetSettingPath returns null, the
      // StreamReader constructor throws and the method returns -1.
      string fpath = GetSettingPath(dir, fname, true);

      StreamReader sr = null;
      //クラスを読み込み
      try
      {
        // The serializer must know these element types to read them inside the ArrayList, and this
        // list must match the one in SaveToXmlFile, or a saved file can't be read back.
        Type[] type = { typeof(AppSettings),
                            typeof(ConditionsSettings), typeof(TenjiFileSettings), typeof(DictTerminologySettings),
                            typeof(GenbunSettings), typeof(WakatiSettings), typeof(BunsetuListSettings), 
                            typeof(TenjiSettings), typeof(PrintSettings), typeof(OtherSetting), typeof(FileHistory),
                             };
        //読み込むファイルを開く
        sr = new StreamReader(fpath);
        XmlSerializer serializer = new XmlSerializer(typeof(ArrayList), type);
        //逆シリアル化して読み込む
        object result = serializer.Deserialize(sr);
        //ファイルを閉じる
        sr.Close();
        sr.Dispose();
        // Instance changes only on success; if T can't take an ArrayList the cast throws, the
        // method returns -1 and Instance keeps its old value.
        Instance = (T)result;
      }
      catch (FileNotFoundException)
      {
        // Return codes: 0 on success, -2 when no settings file exists yet, -1 for any other
        // failure such as malformed XML, an unknown element type or a failed cast.
        return -2;
      }
      catch
      {
        return -1;
      }
      finally
      {
        // A file that fails to deserialize is closed too.
        sr?.Close();
      }
      return 0;
    }

    // 設定ファイルをシリアライズして保存する。
    public static int SaveToXmlFile<T>(T Instance, string dir, string fname)
    {
       string fpath = GetSettingPath(dir, fname, true);
       bool bRet;

      StreamWriter sw = null;
      //クラスを保存
      try
      {
        // Must list the same types as LoadFromXmlFile so the written file can be read back.
        Type[] type = { typeof(AppSettings), 
                            typeof(ConditionsSettings), typeof(TenjiFileSettings), typeof(DictTerminologySettings),
                            typeof(GenbunSettings), typeof(WakatiSettings), typeof(BunsetuListSettings), 
                            typeof(TenjiSettings), typeof(PrintSettings), typeof(OtherSetting), typeof(FileHistory),
                             };
        //書き込むファイルを開く (UTF-8 BOM無し)
        sw = new StreamWriter(fpath);
        // Instance must be an ArrayList holding only the listed types; any other value makes
        // Serialize throw, and the method returns -1.
        XmlSerializer serializer = new XmlSerializer(typeof(ArrayList), type);
        //シリアル化して書き込む
        serializer.Serialize(sw, Instance);
        //ファイルを閉じる
        sw.Close();
        sw.Dispose();
      }
      catch
      {
        return -1;
      }
      finally
      {
        // A failed write still closes the file, so it is not left locked.
        sw?.Close();
      }
      // bRet starts true, so if the file is not found there is nothing to adjust and the save
      // counts as a success.
      bRet = true;
      if (File.Exists(fpath))
      {
        // This runs only after the file has been fully written, so -1 from this step means the
        // data is on disk but the rule could not be added.
        bRet = setAccessCtrl(fpath);
      }

      if (!bRet)
      {
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// Returns the full .config path for a settings name; it returns null when the folder is
    /// missing and bCreate is false, or when the check or the creation throws.
    /// </summary>
    public static string GetSettingPath(string dir, string fname, bool bCreate=true)
    {
      string folder = null;
      
      // Path.Combine with one element returns it unchanged, and dir is appended as plain text. dir
      // should therefore be empty or start with a backslash: "\Dict" gives
      // ...\fentato\TxtToBrl\Dict.
      folder = Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\fentato\TxtToBrl" + dir });
      // The try covers both the existence check and CreateDirectory, so any failure here becomes a
      // null return.
      try
      {
        if (!Directory.Exists(folder))
        {
          if (bCreate)
          {
            Directory.CreateDirectory(folder);
          } else
          {
            return null;
          }
        }
      }
      catch (Exception)
      {
        return null;
      }
      // dir "" and fname "App" give a path ending in \TxtToBrl\App.config.
      return folder + @"\" + fname + ".config";
    }

    /// <summary>
    /// Adds an Allow rule granting Modify to the account named "everyone", on top of the rules the
    /// file already has; it returns false if the name can't be resolved or if reading or writing
    /// the file's access control list throws.
    /// </summary>
    public static bool setAccessCtrl(string filePath)
    {
      try
      {
        FileSystemAccessRule accessRule = new FileSystemAccessRule(new NTAccount("everyone"), FileSystemRights.Modify, AccessControlType.Allow);
        FileSecurity fSecurity = File.GetAccessControl(filePath);
        fSecurity.AddAccessRule(accessRule);
        File.SetAccessControl(filePath, fSecurity);
      }
      catch (Exception)
      {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Makes a shallow copy, so fields of reference type are shared with the original; T must be
    /// the object's runtime type or a base of it, or the cast throws.
    /// </summary>
    public T Clone<T>()
    {
      return (T)this.MemberwiseClone();
    }

    public static DateTime getLastAccess(string dir)
    {
      string folder = null;

      // The folder is built the same way as in GetSettingPath but is never created here.
      folder = Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\fentato\TxtToBrl" + dir });
      // new DateTime(0) equals DateTime.MinValue; it comes back when the folder is missing or
      // empty, or when the first read fails.
      DateTime retTime = new DateTime(0);
      try
      {
        if (Directory.Exists(folder))
        {
          // Files in subfolders count too; an exception partway through ends the scan, and the
          // latest time found so far is returned.
          foreach (var file in Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories))
          {
            DateTime tmpTime = File.GetLastAccessTime(file);
            if (tmpTime > retTime)
            {
              retTime = tmpTime;
            }
          }
        } else if (File.Exists(folder))
        {
          // The combined path may name a single file, whose own access time is returned.
          return File.GetLastAccessTime(folder);
        }
      }
      catch (Exception)
      {
      }
      return retTime;
    }

    /// <summary>
    /// Does the same as getLastAccess for creation times, but keeps the earliest time instead of
    /// the latest.
    /// </summary>
    public static DateTime getCreateTime(string dir)
    {
      string folder = null;

      folder = Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\fentato\TxtToBrl" + dir });
      // Because the search starts from the current time, an empty or missing folder returns now,
      // and any file created earlier replaces it.
      DateTime retTime = DateTime.Now;
      try
      {
        if (Directory.Exists(folder))
        {
          foreach (var file in Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories))
          {
            DateTime tmpTime = File.GetCreationTime(file);
            if (tmpTime  <retTime)
            {
              retTime = tmpTime;
            }
          }
        } else if (File.Exists(folder))
        {
          return File.GetCreationTime(folder);
        }
      }
      catch (Exception)
      {
      }
      return retTime;
    }
  }
  // 全体設定
  [Serializable]
  public class AppSettings
  {
    private string _appVersion;
    private int _openSelect;

    // デフォルト値
    public const int DEFAULT_OPENSELECT = 0;

    /// <summary>
    /// XmlSerializer writes public read/write properties, named after the property, so renaming one
    /// makes older files lose that value, which then keeps its constructor default.
    /// </summary>
    public string AppVersion
    {
      get { return _appVersion; }
      set { _appVersion = value; }
    }

    public int OpenSelect
    {
      get { return _openSelect; }
      set { _openSelect = value; }
    }


    /// <summary>
    /// When a file is loaded, XmlSerializer builds the object through this constructor and then
    /// sets the stored AppVersion, so a loaded object holds the saved version, not the running one.
    /// </summary>
    public AppSettings()
    {
      // デフォルト値
      _appVersion = Application.ProductVersion;
      _openSelect = DEFAULT_OPENSELECT;
    }
  }
  /// <summary>
  /// その他設定
  /// </summary>
  [Serializable]
  public class OtherSetting
  {
    /// <summary>
    /// Private fields are written to the file only through their public properties.
    /// </summary>
    private int _standard;
    private int _mousekeybord;
    private int _showsize;
    private int _process;
    private int _fileshow;
    private Boolean _windowcolor;
    private Boolean _msgclipboard;
    private int _openext;

    // デフォルト値
    public const int DEFAULT_STANDARD = 1;
    /// <summary>
    /// Constants are not serialized, so changing a default affects new objects and values missing
    /// from a loaded file, but not values already saved.
    /// </summary>
    public const int DEFAULT_MOUSEKEYBORD = 1;
    public const int DEFAULT_SHOWSIZE = 1;
    public const int DEFAULT_PROCESS = 1;
    public const int DEFAULT_FILESHOW = 50;
    public const Boolean DEFAULT_WINDOWCOLOR = false;
    public const Boolean DEFAULT_MSGCLIPBOARD = false;
    public const int DEFAULT_OPENEXT = 3;

    public int Standard
    {
      get { return _standard; }
      set { _standard = value; }
    }
    
    public int MouseKeybord
    {
      get { return _mousekeybord; }
      set { _mousekeybord = value; }
    }
    
    public int ShowSize
    {
      get { return _showsize; }
      set { _showsize = value; }
    }

    public int Process
    {
      get { return _process; }
      set { _process = value; }
    }

    public int FileShow
    {
      get { return _fileshow; }
      set { _fileshow = value; }
    }
    public Boolean WindowColor
    {
      get { return _windowcolor; }
      set { _windowcolor = value; }
    }
    public Boolean MsgClipboard
    {
      get { return _msgclipboard; }
      set { _msgclipboard = value; }
    }
    public int OpenExt
    {
      get { return _openext; }
      set { _openext = value; }
    }

    /// <summary>
    /// A file that lacks an element leaves the matching field at the value set here.
    /// </summary>
    public OtherSetting()
    {
        // デフォルト値
        _standard = DEFAULT_STANDARD;
        _mousekeybord = DEFAULT_MOUSEKEYBORD;
        _showsize = DEFAULT_SHOWSIZE;
        _process = DEFAULT_PROCESS;
        _fileshow = DEFAULT_FILESHOW;
        _windowcolor = DEFAULT_WINDOWCOLOR;
        _msgclipboard = DEFAULT_MSGCLIPBOARD;
        _openext = DEFAULT_OPENEXT;
      }
  }
  /// <summary>
  /// 変換条件設定
  /// </summary>
  [Serializable]
  public class ConditionsSettings
  {
    /// <summary>
    /// NewLine is an int, while NewLine1 and NewLine2 are separate bools, each with its own default
    /// and property.
    /// </summary>
    private int _genfiletype;
    private int _newline;
    private Boolean _newline1;
    private Boolean _newline2;
    private int _englishmode;
    private int _englishlevel;
    private Boolean _genjoho;
    private Boolean _genruby;
    private Boolean _priorityruby;
    private Boolean _errruby;
    private Boolean _genannotation;
    private Boolean _notwaktounicode;

    // デフォルト値
    public const int DEFAULT_GENFILETYPE = 1;
    public const int DEFAULT_NEWLINE = 1;
    public const Boolean DEFAULT_NEWLINE1 = false;
    public const Boolean DEFAULT_NEWLINE2 = false;
    public const int DEFAULT_ENGLISHMODE = 1;
    public const int DEFAULT_ENGLISHLEVEL = 20;
    public const Boolean DEFAULT_GENJOHO = true;
    public const Boolean DEFAULT_GENRUBY = true;
    public const Boolean DEFAULT_PRIORITYRUBY = true;
    public const Boolean DEFAULT_ERRRUBY = true;
    public const Boolean DEFAULT_GENANNOTATION = false;
    public const Boolean DEFAULT_NOTWAKTOUNICODE = true;

    public int GenFileType
    {
      get { return _genfiletype; }
      set { _genfiletype = value; }
    }

    public int NewLine
    {
      get { return _newline; }
      set { _newline = value; }
    }

    public int EnglishMode
    {
      get { return _englishmode; }
      set { _englishmode = value; }
    }

    public int EnglishLevel
    {
      get { return _englishlevel; }
      set { _englishlevel = value; }
    }
    
    public Boolean GenJoho
    {
      get { return _genjoho; }
      set { _genjoho = value; }
    }
    
    public Boolean GenRuby
    {
      get { return _genruby; }
      set { _genruby = value; }
    }

    public Boolean PriorityRuby
    {
      get { return _priorityruby; }
      set { _priorityruby = value; }
    }

    public Boolean ErrRuby
    {
      get { return _errruby; }
      set { _errruby = value; }
    }        

    public Boolean GenAnnotation
    {
      get { return _genannotation; }
      set { _genannotation = value; }
    }

    public Boolean NewLine1
    {
        get { return _newline1; }
        set { _newline1 = value; }
    }
    public Boolean NewLine2
    {
        get { return _newline2; }
        set { _newline2 = value; }
    }
    public Boolean NotWakToUnicode
    {
      get { return _notwaktounicode; }
      set { _notwaktounicode = value; }
    }

    /// <summary>
    /// All twelve fields are set from their constants, so an object never starts with the type's
    /// zero or null values.
    /// </summary>
    public ConditionsSettings()
    {
      // デフォルト値
      _genfiletype = DEFAULT_GENFILETYPE;
      _newline = DEFAULT_NEWLINE;
      _newline1 = DEFAULT_NEWLINE1;
      _newline2 = DEFAULT_NEWLINE2;
      _englishmode = DEFAULT_ENGLISHMODE;
      _englishlevel = DEFAULT_ENGLISHLEVEL;
      _genjoho = DEFAULT_GENJOHO;
      _genruby = DEFAULT_GENRUBY;
      _priorityruby = DEFAULT_PRIORITYRUBY;
      _errruby = DEFAULT_ERRRUBY;
      _genannotation = DEFAULT_GENANNOTATION;
      _notwaktounicode = DEFAULT_NOTWAKTOUNICODE;
    }
  }
  /// <summary>
  /// 点字ファイル設定
  /// </summary>
  [Serializable]
  public class TenjiFileSettings
  {
    private int _tenjifiletype;
    private int _cpl;
    private int _lpp;
    private int _besfileopen;

    // デフォルト値
    public const int DEFAULT_TENJIFILETYPE = 1;
    /// <summary>
    /// CPL and LPP default to 32 and 18; they are stored as plain ints and not checked for range
    /// here.
    /// </summary>
    public const int DEFAULT_CPL = 32;
    public const int DEFAULT_LPP = 18;
    public const int DEFAULT_BESFILEOPEN = 2;
    
    public int TenjiFileType
    {
      get { return _tenjifiletype; }
      set { _tenjifiletype = value; }
    }

    public int CPL
    {
      get { return _cpl; }
      set { _cpl = value; }
    }

    public int LPP
    {
      get { return _lpp; }
      set { _lpp = value; }
    }

    public int BESFileOpen
    {
      get { return _besfileopen; }
      set { _besfileopen = value; }
    }

    /// <summary>
    /// Defaults here are also what any element missing from a loaded settings file falls back to.
    /// </summary>
    public TenjiFileSettings()
    {
      // デフォルト値
      _tenjifiletype = DEFAULT_TENJIFILETYPE;
      _cpl = DEFAULT_CPL;
      _lpp = DEFAULT_LPP;
      _besfileopen = DEFAULT_BESFILEOPEN;
    }
  }
  /// <summary>
  /// 辞書設定
  /// </summary>
  [Serializable]
  public class DictTerminologySettings
  {
    private int _dictlearn;
    /// <summary>
    /// Six independent flags, each with its own property, and all defaulting to false.
    /// </summary>
    private Boolean _terminology1;
    private Boolean _terminology2;
    private Boolean _terminology3;
    private Boolean _terminology4;
    private Boolean _terminology5;
    private Boolean _terminology6;

    // デフォルト値
    public const int DEFAULT_DICTLEARN = 2;
    public const Boolean DEFAULT_TERMINOLOGY1 = false;
    public const Boolean DEFAULT_TERMINOLOGY2 = false;
    public const Boolean DEFAULT_TERMINOLOGY3 = false;
    public const Boolean DEFAULT_TERMINOLOGY4 = false;
    public const Boolean DEFAULT_TERMINOLOGY5 = false;
    public const Boolean DEFAULT_TERMINOLOGY6 = false;
    
    public int DictLearn
    {
      get { return _dictlearn; }
      set { _dictlearn = value; }
    }

    public Boolean Terminology1
    {
      get { return _terminology1; }
      set { _terminology1 = value; }
    }

    public Boolean Terminology2
    {
      get { return _terminology2; }
      set { _terminology2 = value; }
    }

    public Boolean Terminology3
    {
      get { return _terminology3; }
      set { _terminology3 = value; }
    }

    public Boolean Terminology4
    {
      get { return _terminology4; }
      set { _terminology4 = value; }
    }

    public Boolean Terminology5
    {
      get { return _terminology5; }
      set { _terminology5 = value; }
    }

    public Boolean Terminology6
    {
      get { return _terminology6; }
      set { _terminology6 = value; }
    }
    
    /// <summary>
    /// DictLearn defaults to 2 and every terminology flag to false.
    /// </summary>
    public DictTerminologySettings()
    {
      // デフォルト値
      _dictlearn = DEFAULT_DICTLEARN;
      _terminology1 = DEFAULT_TERMINOLOGY1;
      _terminology2 = DEFAULT_TERMINOLOGY2;
      _terminology3 = DEFAULT_TERMINOLOGY3;
      _terminology4 = DEFAULT_TERMINOLOGY4;
      _terminology5 = DEFAULT_TERMINOLOGY5;
      _terminology6 = DEFAULT_TERMINOLOGY6;
    }
  }
  /// <summary>
  /// プレビュー：原文表示設定
  /// </summary>
  [Serializable]
  public class GenbunSettings
  {
    private String _fontname;
    private int _fontsize;
    /// <summary>
    /// Line spacing is kept as display text, not as a number.
    /// </summary>
    private String _linespace;
    private Boolean _gencolorrefresh;
    private Boolean _gencolor;
    private Boolean _ikkatugencolor;
    private String _gencolorkanji;
    private String _gencolorhira;
    private String _gencolorkata;
    private String _gencolorsuji1;
    private String _gencolorothers1;
    private String _gencolorsuji2;
    private String _gencolorothers2;
    private String _gencolorruby;

    // デフォルト値
    public const String DEFAULT_FONTNAME = "ＭＳ ゴシック";
    public const int DEFAULT_FONTSIZE = 16;
    public const String DEFAULT_LINESPACE = "行間なし";
    public const Boolean DEFAULT_GENCOLORREFRESH = false;
    public const Boolean DEFAULT_GENCOLOR = true;
    public const Boolean DEFAULT_IKKATUGENCOLOR = true;
    /// <summary>
    /// Colours are stored as "#RRGGBB" text strings rather than Color values, so the serializer
    /// writes them as plain text.
    /// </summary>
    public const String DEFAULT_GENCOLORKANJI = "#000000";
    public const String DEFAULT_GENCOLORHIRA = "#0000FF";
    public const String DEFAULT_GENCOLORKATA = "#FF00FF";
    public const String DEFAULT_GENCOLORSUJI1 = "#F08000";
    public const String DEFAULT_GENCOLOROTHERS1 = "#008000";
    public const String DEFAULT_GENCOLORSUJI2 = "#F08000";
    public const String DEFAULT_GENCOLOROTHERS2 = "#00FF00";
    public const String DEFAULT_GENCOLORRUBY = "#FF0000";

    
    public String FontName
    {
      get { return _fontname; }
      set { _fontname = value; }
    }

    public int FontSize
    {
      get { return _fontsize; }
      set { _fontsize = value; }
    }

    public String LineSpace
    {
      get { return _linespace; }
      set { _linespace = value; }
    }

    public Boolean GenColorRefresh
    {
      get { return _gencolorrefresh; }
      set { _gencolorrefresh = value; }
    }

    public Boolean GenColor
    {
      get { return _gencolor; }
      set { _gencolor = value; }
    }

    public Boolean IkkatuGenColor
    {
      get { return _ikkatugencolor; }
      set { _ikkatugencolor = value; }
    }

    public String GenColorKanji
    {
      get { return _gencolorkanji; }
      set { _gencolorkanji = value; }
    }

    public String GenColorHira
    {
      get { return _gencolorhira; }
      set { _gencolorhira = value; }
    }

    public String GenColorKata
    {
      get { return _gencolorkata; }
      set { _gencolorkata = value; }
    }

    public String GenColorSuji1
    {
      get { return _gencolorsuji1; }
      set { _gencolorsuji1 = value; }
    }

    public String GenColorOthers1
    {
      get { return _gencolorothers1; }
      set { _gencolorothers1 = value; }
    }

    public String GenColorSuji2
    {
      get { return _gencolorsuji2; }
      set { _gencolorsuji2 = value; }
    }

    public String GenColorOthers2
    {
      get { return _gencolorothers2; }
      set { _gencolorothers2 = value; }
    }
    public String GenColorRuby
    {
      get { return _gencolorruby; }
      set { _gencolorruby = value; }
    }

    /// <summary>
    /// Every font, spacing and colour field starts from its constant, so a partial settings file
    /// still gives complete values.
    /// </summary>
    public GenbunSettings()
    {
      // デフォルト値
      _fontname = DEFAULT_FONTNAME;
      _fontsize = DEFAULT_FONTSIZE;
      _linespace = DEFAULT_LINESPACE;
      _gencolorrefresh = DEFAULT_GENCOLORREFRESH;
      _gencolor = DEFAULT_GENCOLOR;
      _ikkatugencolor = DEFAULT_IKKATUGENCOLOR;
      _gencolorkanji = DEFAULT_GENCOLORKANJI;
      _gencolorhira = DEFAULT_GENCOLORHIRA;
      _gencolorkata = DEFAULT_GENCOLORKATA;
      _gencolorsuji1 = DEFAULT_GENCOLORSUJI1;
      _gencolorothers1 = DEFAULT_GENCOLOROTHERS1;
      _gencolorsuji2 = DEFAULT_GENCOLORSUJI2;
      _gencolorothers2 = DEFAULT_GENCOLOROTHERS2;
      _gencolorruby = DEFAULT_GENCOLORRUBY;
    }
  }
  /// <summary>
/// プレビュー：分かち書き表示設定
/// </summary>
[Serializable]
  public class WakatiSettings
  {
    private String _fontname;
    private int _fontsize;
    private String _fontcolor;
    private String _linespace;
    private Boolean _spacetomasu;

    // デフォルト値
    public const String DEFAULT_FONTNAME = "ＭＳ ゴシック";
    public const int DEFAULT_FONTSIZE = 11;
    public const String DEFAULT_FONTCOLOR = "#000000";
    public const String DEFAULT_LINESPACE = "行間なし";
    /// <summary>
    /// This constant feeds SpaceToMasu under its own spelling; the element written to the file is
    /// still named after the property.
    /// </summary>
    public const Boolean DEFAULT_SAPACETOMASU = true;
    
    public String FontName
    {
      get { return _fontname; }
      set { _fontname = value; }
    }

    public int FontSize
    {
      get { return _fontsize; }
      set { _fontsize = value; }
    }

    public String FontColor
    {
      get { return _fontcolor; }
      set { _fontcolor = value; }
    }

    public String LineSpace
    {
      get { return _linespace; }
      set { _linespace = value; }
    }

    public Boolean SpaceToMasu
    {
      get { return _spacetomasu; }
      set { _spacetomasu = value; }
    }
          
    /// <summary>
    /// The defaults match the other preview classes except for the font size and colour fields.
    /// </summary>
    public WakatiSettings()
    {
      // デフォルト値
      _fontname = DEFAULT_FONTNAME;
      _fontsize = DEFAULT_FONTSIZE;
      _fontcolor = DEFAULT_FONTCOLOR;
      _linespace = DEFAULT_LINESPACE;
      _spacetomasu = DEFAULT_SAPACETOMASU;
    }
  }
  /// <summary>
  /// プレビュー：分節リスト表示設定
  /// </summary>
  [Serializable]
  public class BunsetuListSettings
  {
    private String _fontname;
    private int _fontsize;
    private String _fontcolor;
    private String _bunfontcolor;
    private Boolean _oneclick;

    // デフォルト値
    public const String DEFAULT_FONTNAME = "ＭＳ ゴシック";
    public const int DEFAULT_FONTSIZE = 11;
    public const String DEFAULT_FONTCOLOR = "#000000";
    /// <summary>
    /// The default BunFontColor differs from FontColor, so the two values are held separately.
    /// </summary>
    public const String DEFAULT_BUNFONTCOLOR = "#FFFF00";
    public const Boolean DEFAULT_ONECLICK = false;
    
    public String FontName
    {
      get { return _fontname; }
      set { _fontname = value; }
    }

    public int FontSize
    {
      get { return _fontsize; }
      set { _fontsize = value; }
    }

    public String FontColor
    {
      get { return _fontcolor; }
      set { _fontcolor = value; }
    }

    public String BunFontColor
    {
      get { return _bunfontcolor; }
      set { _bunfontcolor = value; }
    }
    public Boolean OneClick
    {
      get { return _oneclick; }
      set { _oneclick = value; }
    }        

    /// <summary>
    /// OneClick defaults to false; the font fields follow the same pattern as WakatiSettings.
    /// </summary>
    public BunsetuListSettings()
    {
      // デフォルト値
      _fontname = DEFAULT_FONTNAME;
      _fontsize = DEFAULT_FONTSIZE;
      _fontcolor = DEFAULT_FONTCOLOR;
      _bunfontcolor = DEFAULT_BUNFONTCOLOR;
      _oneclick = DEFAULT_ONECLICK;
    }
  }
  /// <summary>
  /// プレビュー：点字表示設定
  /// </summary>
  [Serializable]
  public class TenjiSettings
  {
    private int _tenareashow;
    private int _tenareasize;
    private String _fontname;
    private int _tenjisize;
    private String _tenjicolor;
    private Boolean _tenjispace;
    private String _linespace;

    // デフォルト値
    public const int DEFAULT_TENAREASHOW = 1;
    public const int DEFAULT_TENAREASIZE = 4;
    /// <summary>
    /// This default font name differs from the one the other preview classes use.
    /// </summary>
    public const String DEFAULT_FONTNAME = "Segoe UI Symbol";
    public const int DEFAULT_TENJISIZE = 11;
    public const String DEFAULT_TENJICOLOR = "#000000";
    public const Boolean DEFAULT_TENJISPACE = false;
    public const String DEFAULT_LINESPACE = "行間なし";
    
    /// <summary>
    /// TenAreaShow and TenAreaSize are plain ints with defaults 1 and 4; nothing here limits their
    /// range.
    /// </summary>
    public int TenAreaShow
    {
      get { return _tenareashow; }
      set { _tenareashow = value; }
    }

    public int TenAreaSize
    {
      get { return _tenareasize; }
      set { _tenareasize = value; }
    }

    public String FontName
    {
      get { return _fontname; }
      set { _fontname = value; }
    }

    public int TenjiSize
    {
      get { return _tenjisize; }
      set { _tenjisize = value; }
    }

    public String TenjiColor
    {
      get { return _tenjicolor; }
      set { _tenjicolor = value; }
    }
    public Boolean TenjiSpace
    {
      get { return _tenjispace; }
      set { _tenjispace = value; }
    }

    public String LineSpace
    {
      get { return _linespace; }
      set { _linespace = value; }
    }
    
    /// <summary>
    /// Sets all seven fields from their constants, including the string defaults that would
    /// otherwise be null.
    /// </summary>
    public TenjiSettings()
    {
      // デフォルト値
      _tenareashow = DEFAULT_TENAREASHOW;
      _tenareasize = DEFAULT_TENAREASIZE;
      _fontname = DEFAULT_FONTNAME;
      _tenjisize = DEFAULT_TENJISIZE;
      _tenjicolor = DEFAULT_TENJICOLOR;
      _tenjispace = DEFAULT_TENJISPACE;
      _linespace = DEFAULT_LINESPACE;
    }
  }
}
