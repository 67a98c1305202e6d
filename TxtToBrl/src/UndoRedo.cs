using System.Collections.Generic;

namespace TxtToBrl
{
    /// <summary>
    /// Undo and redo stacks of the main window. A snapshot holds the source (buffer, RTF and
    /// character map), the reading and its phrase table, and the carets and focus of the source
    /// and reading boxes. The undo menu items follow the stacks.
    /// </summary>
    public class UndoRedo
    {
        public class UndoData
        {
            public string GenBuffer;
            public string GenRtf;
            public int[] GenTextStringPos;
            public string WakText;
            public TBunsetuArray[] WakatiBunsetu;
            public int BunsetuCount;
            public int GenSelStart;
            public bool GenFocus;
            public int WakSelStart;
            public bool WakFocus;
        }

        private readonly Stack<UndoData> undoStack = new Stack<UndoData>();
        private readonly Stack<UndoData> redoStack = new Stack<UndoData>();

        public bool CanUndo { get { return undoStack.Count > 0; } }
        public bool CanRedo { get { return redoStack.Count > 0; } }

        /// <summary>
        /// Builds a snapshot. The arrays are copied, because their owners change them in place
        /// after the call; BunsetuCount is taken from the engine at the same moment.
        /// </summary>
        public static UndoData Snapshot(string genBuffer, string genRtf, int[] genTextStringPos, string wakText,
            TBunsetuArray[] wakatiBunsetu, int genSelStart, bool genFocus, int wakSelStart, bool wakFocus)
        {
            UndoData d = new UndoData();
            d.GenBuffer = genBuffer;
            d.GenRtf = genRtf;
            d.GenTextStringPos = genTextStringPos == null ? null : (int[])genTextStringPos.Clone();
            d.WakText = wakText;
            d.WakatiBunsetu = wakatiBunsetu == null ? null : (TBunsetuArray[])wakatiBunsetu.Clone();
            d.BunsetuCount = clsTenyaku.BunsetuCount;
            d.GenSelStart = genSelStart;
            d.GenFocus = genFocus;
            d.WakSelStart = wakSelStart;
            d.WakFocus = wakFocus;
            return d;
        }

        /// <summary>
        /// Records the state before an edit. newEdit (always true from the callers) starts a new
        /// branch, so the redo stack is emptied.
        /// </summary>
        public void AddUndo(string genBuffer, string genRtf, int[] genTextStringPos, string wakText,
            TBunsetuArray[] wakatiBunsetu, int genSelStart, bool genFocus, int wakSelStart, bool wakFocus, bool newEdit)
        {
            undoStack.Push(Snapshot(genBuffer, genRtf, genTextStringPos, wakText, wakatiBunsetu,
                genSelStart, genFocus, wakSelStart, wakFocus));
            if (newEdit) redoStack.Clear();
            MenuEnable();
        }

        /// <summary>
        /// Takes the latest undo snapshot and keeps current for redo; null when there is none.
        /// </summary>
        public UndoData Undo(UndoData current)
        {
            return Move(undoStack, redoStack, current);
        }

        /// <summary>
        /// Takes the latest redo snapshot and keeps current for undo; null when there is none.
        /// </summary>
        public UndoData Redo(UndoData current)
        {
            return Move(redoStack, undoStack, current);
        }

        public void Clear()
        {
            undoStack.Clear();
            redoStack.Clear();
            MenuEnable();
        }

        private UndoData Move(Stack<UndoData> from, Stack<UndoData> to, UndoData current)
        {
            if (from.Count == 0) return null;
            to.Push(current);
            UndoData d = from.Pop();
            MenuEnable();
            return d;
        }

        private void MenuEnable()
        {
            if (Program.mainForm != null) Program.mainForm.menuUndoRedoEnable(CanUndo, CanRedo);
        }
    }
}
