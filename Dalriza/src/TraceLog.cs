/*
 * Keeps a global stack of LogEntry objects that callers build up and flush to
 * System.Diagnostics.Trace. A PushLevel call pushes a new entry with a level and codes, the
 * message calls set text on the top entry, and a FlushIf call with true pops that entry and writes
 * its text. The push methods always return true. LogMessage and LogEntry are plain holders whose
 * level defaults to Med and whose codes default to -1.
 */
using System.Collections;

public class TraceLog {

    /// <summary>
    /// The message methods need at least one entry already on the stack, since Stack.Peek throws on
    /// an empty stack.
    /// </summary>
    static public Stack EntryStack = new Stack();

    private TraceLog() {
    }

    private static void WriteEntry(LogEntry elt) {
        System.Diagnostics.Trace.WriteLine(elt.GetText());
    }

    /// <summary>
    /// The argument only gates the pop; false does nothing. FlushIfSecond through FlushIfFifth
    /// behave the same way.
    /// </summary>
    public static void FlushIfFirst(bool dummy) {
        if (dummy) {
            WriteEntry(EntryStack.Pop() as LogEntry);
        }
    }

    public static void FlushIfSecond(bool dummy) {
        FlushIfFirst(dummy);
    }

    public static void FlushIfThird(bool dummy) {
        FlushIfFirst(dummy);
    }

    public static void FlushIfFourth(bool dummy) {
        FlushIfFirst(dummy);
    }

    public static void FlushIfFifth(bool dummy) {
        FlushIfFirst(dummy);
    }

    public static bool PushMessage(string text) {
        LogEntry elt = EntryStack.Peek() as LogEntry;
        // If the top entry already has text, a fresh entry with level Med and codes -1 is pushed
        // and takes the text, so earlier text is never overwritten.
        if (elt.HasText()) {
            elt = new LogEntry();
            EntryStack.Push(elt);
        } else {
            elt.SetMessage(text);
        }
        elt.SetMessage(text);
        return true;
    }

    public static bool PushFormattedMessage(string elt, params object[] list) {
        elt = string.Format(elt, list);
        LogEntry nextElt = EntryStack.Peek() as LogEntry;
        if (nextElt.HasText()) {
            nextElt = new LogEntry();
            EntryStack.Push(nextElt);
        } else {
            nextElt.SetMessage(elt);
        }
        nextElt.SetMessage(elt);
        return true;
    }

    //These are here in case the user needs something that isn't on the Stack
    public static bool PushLevelAndCodes(Dalriza.LogLevel lvl, object TraceNum, object p) {
        // TraceNum and p are unboxed to int, so each must be a boxed int; any other type throws
        // InvalidCastException.
        LogEntry newElt = new LogEntry((int) TraceNum, (int) p);
        newElt.SetEntryLevel(lvl);
        EntryStack.Push(newElt);
        return true;
    }

    public static bool PushLevelAndCode(Dalriza.LogLevel lvl, object TraceNum) {
        return PushLevelAndCodes(lvl, TraceNum, -1);
    }

    public static bool PushLevel(Dalriza.LogLevel lvl) {
        return PushLevelAndCodes(lvl, -1, -1);
    }
}

public class LogMessage {
    private int Num = -1;
    private string text;
    private Dalriza.LogLevel lvl = Dalriza.LogLevel.Med;

    public LogMessage(int pnum, string ptype) {
        Num = pnum;
        text = ptype;
    }

    #region Text
    public string GetText() {
        return text;
    }

    public void SetText(string value) {
        text = value;
    }
    #endregion

    #region Lvl
    public Dalriza.LogLevel GetLevel() {
        return lvl;
    }

    public void SetLevel(Dalriza.LogLevel value) {
        lvl = value;
    }
    #endregion
}

public class LogEntry {
    private string text;
    private Dalriza.LogLevel lvl = Dalriza.LogLevel.Med;
    private int primaryCode = -1;
    private int secondaryCode = -1;

    public LogEntry(int i1, int i2) {
        primaryCode = i1;
        secondaryCode = i2;
    }

    public LogEntry() {
    }

    public void SetMessage(string text) {
        this.text = text;
    }

    #region HasText
    public bool HasText() {
        return text != null;
    }
    #endregion

    #region Text
    public string GetText() {
        return text;

    }

    public void AssignText(string value) {
        text = value;
    }
    #endregion

    #region Lvl
    public Dalriza.LogLevel GetEntryLevel() {
        return lvl;
    }

    public void SetEntryLevel(Dalriza.LogLevel value) {
        lvl = value;
    }
    #endregion

    #region PrimaryCode
    public int GetPrimaryCode() {
        return primaryCode;
    }

    public void SetPrimaryCode(int value) {
        primaryCode = value;
    }
    #endregion

    #region SecondaryCode
    public int GetSecondaryCode() {
        return secondaryCode;
    }

    public void SetSecondaryCode(int value) {
        secondaryCode = value;
    }
    #endregion
}
