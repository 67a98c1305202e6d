namespace TxtToBrl
{
    /// <summary>
    /// 辞書レコード（点訳用辞書.txt の1行: Tango⇥Yomi⇥Hinsi⇥MaeHinsi⇥Level⇥Comment⇥Condition）
    /// </summary>
    public struct TDicRecArray
    {
        public string Tango;        // 見出し語
        public string Yomi;         // 読み（分かち書き）
        public string Hinsi;        // 品詞
        public string MaeHinsi;     // 前置語品詞
        public string Level;        // 優先度（LevelString の1文字、"" は指定なし）
        public string Comment;      // 注記
        public string Condition;    // 条件（"Ｙ" を含むと読みの文字検査をしない）
        public int RecLen;          // レコード長（行末を含む）
    }

    /// <summary>
    /// 文節（WakatiBunsetu / KirinaosiBunsetu の要素）
    /// </summary>
    public struct TBunsetuArray
    {
        public int GenbunPos;       // GenTextString 上の開始位置（負は原文に対応しない文節）
        public int WakatiPos;       // WakBuffer 上の開始位置
        public int BunsetuLen;      // 原文の文字数
        public int Level;           // 評価値
        public int Level2;          // 候補の並べ替えキー（大きいほど良い）
        public int BaseLevel;       // 見出し語の優先度
        public string Yomi;         // 読み（null は未使用）
        public string Hinsi;        // 品詞
        public string Condition;    // 条件
        public string Comment;      // 注記
        public string BaseTango;    // 見出し語
        public string BaseYomi;     // 見出し語の読み
        public string BaseHinsi;    // 見出し語の品詞
    }

    // 文書を開いていない状態が直接入力によるテスト点訳（逐次）のモードなので、Base・Tikuji・ProcessMode.Editor・
    // TProcessMode.NotProcessed は同じ値。Danraku は文書を開いて段落ごとに点訳するモード。
    public enum TPMode { Base = 0, Tikuji = Base, Danraku }

    public static class TProcessMode
    {
        public const TPMode NotProcessed = TPMode.Base;
    }

    public static class ProcessMode
    {
        public const TPMode Editor = TPMode.Tikuji;
    }

    // 辞書学習（設定値 DictLearn は値+1 で保存する）
    public enum TDicLearn { Auto = 0, Automatic = Auto, Message = 1, NotLearn = 2 }

    // 処理モード（OtherSetting.Process: 1=高精度, 2=高速）
    public enum TQualityMode { Quality, Speed }

    // 表示サイズ（OtherSetting.ShowSize: 1=標準, 2=大）
    public enum TShowSize { Normal, Expansion }

    // 原文の解析状態: 通常, ルビ《》の中, 注記［］の中
    public enum TGenStatus { Ordinary, Ruby, Comment }

    // 原文の種類（ConditionsSettings.GenFileType は値+1）
    public enum TGenFileType { Japanese, English, NonTrans }

    // 書式
    public enum TStyle { 標準, その他 }

    // 点字ファイルの種類（TenjiFileSettings.TenjiFileType は値+1）
    public enum TDTenjiFileType { BES, BESX, BEST }

    // 原文ファイルの文字コード
    public enum TGenEncoding { AutoDetect = 0, UTF8, SJIS, JIS, EUC }
}
