/*
 * A rich-text editor control derived from TextControl that turns URI-like words into hypertext
 * links as the user types, pastes or inserts them. Typing is tracked from the first printable key
 * until whitespace, when LinkTypedWord passes the typed range to AutoLinkRange. AutoLinkRange
 * searches for each entry of linkWords, extends each hit to the end of its word with FindWordEnd,
 * and replaces it with a blue underlined HypertextLink. A clicked link is opened through
 * ToLaunchTarget and Process.Start, or handed to the base handler. RTF set through Content before
 * the window exists waits in pendingRtf until OnHandleCreated, with a one-shot timer retry.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TXTextControl;

/** <summary>
 * 文字列操作で使うことができる RTF 編集可能な Web 型のエディットコントロールクラスです。
 * </summary>
 */
public class AutoLinkEditor : TXTextControl.TextControl
{
	/// <summary>
	/// Half-open range [start, start + length) of text that AutoLinkRange has turned into a link
	/// during one call, kept so later search hits inside it are skipped.
	/// </summary>
	protected class LinkSpan
	{
		int start;
		int length;

		public LinkSpan(int start, int length)
		{
			this.start = start;
			this.length = length;
		}

		/// <summary>
		/// True when position lies in [start, start + length); with start 5 and length 3 it covers
		/// 5, 6 and 7 but not 8, and a zero length covers nothing.
		/// </summary>
		public bool Contains(int position)
		{
			if (position >= start && position < start + this.length)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}

	/// <summary>
	/// RTF assigned through Content before the control is created; non-null means it has not been
	/// loaded yet. Cleared after a successful load in OnHandleCreated or OnLoadTimerTick, or by
	/// assigning blank content.
	/// </summary>
	string pendingRtf;
	/// <summary>
	/// Set while pending RTF is loaded so OnChanged does not forward those loads; every path resets
	/// it in a finally block.
	/// </summary>
	bool suppressChanged;

	/// <summary>
	/// autoLinkEnabled gates AutoLinkRange and LinkTypedWord; autoLinkWords gates launching a
	/// clicked link in OnHypertextLinkClicked.
	/// </summary>
	bool autoLinkEnabled = true;
	bool autoLinkWords = true;

	/// <summary>
	/// Search strings that mark where a link starts. AutoLinkRange handles them in list order, and
	/// hits inside spans already linked for an earlier word are skipped.
	/// </summary>
	ArrayList linkWords = new System.Collections.ArrayList();

	/// <summary>
	/// typing is true from the first printable key until whitespace ends the word; typingStart is
	/// the selection start at that first key, and together they bound the range LinkTypedWord
	/// links.
	/// </summary>
	bool typing;
	int typingStart;


	/// <summary>
	/// Built once by BuildContextMenu; UpdateMenuState addresses its items by fixed index, so the
	/// item order must not change without updating both.
	/// </summary>
	System.Windows.Forms.ContextMenu contextMenu;

	/// <summary>
	/// Exists only after loading pending RTF in OnHandleCreated has thrown; OnLoadTimerTick
	/// disposes it after its first tick.
	/// </summary>
	System.Windows.Forms.Timer loadTimer;

	public AutoLinkEditor()
	{
		// Filled through the property, so this is the same ArrayList that callers get from
		// LinkWords and can extend or trim later.
		ArrayList l = LinkWords;
		l.Add(StringDecryptor.Decrypt("ᓑᓝᓝᓙᒣᒘ"));
		l.Add(StringDecryptor.Decrypt("ᓏᓒᓕᓎᒣᒘ"));
		l.Add(StringDecryptor.Decrypt("ᓖᓊᓒᓕᓝᓘᒣ"));
		l.Add(StringDecryptor.Decrypt("ᓑᓝᓝᓙᓜᒣᒘ"));
		l.Add(StringDecryptor.Decrypt("ᓗᓎᓠᓜᒣ"));
		l.Add(StringDecryptor.Decrypt("ᓏᓝᓙᒣᒘ"));
		l.Add(StringDecryptor.Decrypt("ᓙᓑᓘᓗᓎᒣ"));
		l.Add(StringDecryptor.Decrypt("ᓝᓎᓕᓗᓎᓝᒣ"));
		l.Add(StringDecryptor.Decrypt("ᓐᓘᓙᓑᓎᓛᒣ"));
		l.Add(StringDecryptor.Decrypt("ᓑᓝᓝᓙᒣᒣ"));
		l.Add(StringDecryptor.Decrypt("ᓠᓠᓠᒗ"));

		// Keeps the selection visible when focus leaves; LinkTypedWord sets it to true for the
		// duration of its own selecting and then restores it.
		this.HideSelection = false;

		System.Windows.Forms.ContextMenu myMenu = BuildContextMenu();
		if (myMenu != null)
		{
			this.ContextMenu = myMenu;
		}
	}

	public void PasteAndLink()
	{
		// The caret before the paste marks the start of the range to link. For example, a caret at
		// 10 and a 25-character paste leave the caret at 35, so AutoLinkRange(10, 25) runs.
		int selectStart = this.Selection.Start;

		try
		{
			base.Paste();
		}
		catch (Exception ex)
		{
			// 拡張編集コントロールでは、TXTextControl.TextControl.Paste で例外が発生することがある。

			try
			{
				// Fallback when base Paste throws: only plain clipboard text is inserted, and any
				// clipboard failure is ignored.
				System.Windows.Forms.IDataObject obj = System.Windows.Forms.Clipboard.GetDataObject();

				if (obj != null && obj.GetDataPresent(typeof(String)))
				{
					string s = obj.GetData(typeof(String)) as string;

					if (s != null)
					{
						this.Selection.Text = s;
					}
				}
			}
			catch (System.Runtime.InteropServices.ExternalException)
			{
			}
			catch (System.Exception)
			{
			}
		}

		// After pasting, the caret sits after the inserted text, so this end minus selectStart is
		// the pasted length. Failures while linking are swallowed, so the method never throws to
		// its caller.
		int selectLast = this.Selection.Start + this.Selection.Length;
		try
		{
			AutoLinkRange(selectStart, (selectLast - selectStart));
		}
		catch (System.Exception)
		{
		}
	}

	/// <summary>
	/// 指定した位置からの文字を返します。
	/// </summary>
	public string GetTextRange(int start, int length)
	{
		// 100 バイトくらい以下の文字列を切り出す場合は属性情報を含まないもの
		if (length < 100) 
		{
			// あらかじめ最大サイズでキャパシティを確保しておく
			System.Text.StringBuilder sb = new StringBuilder(Math.Max(length, 0));

			// Characters are read as tcts[position + 1]; FindWordEnd and AutoLinkRange index the
			// collection the same way.
			TextCharCollection tcts = base.TextChars;
			int total = tcts.Count;

			// A negative length reads from start to the end of the text; the StringBuilder
			// capacity was already clamped to 0 for that case.
			if (length < 0)
			{
				// 負の値を指定した場合は最後まで
				length = total;
			}

			for(int i=0; i < length; i++)
			{
				// Stops at the end of the text, so a range running past it returns a shorter
				// string, or an empty one when start is at or past the end.
				if (start + i >= total)
				{
					// 指定位置を超えた
					break;
				}

				TextChar tc = tcts[start + i + 1];

				sb.Append(tc.Char);
			}

			return sb.ToString();
		}

		string s;

		// Ranges of 100 or more characters come from a plain-text export. With 50 characters,
		// start 40 and length 200, Substring(40) returns 10 characters; with start 50 or more the
		// result is empty.
		base.Save(out s, TXTextControl.StringStreamType.PlainText);

		if (s.Length > (start + length))
		{
			return s.Substring(start, length);
		}
		else if (s.Length > start)
		{
			return s.Substring(start);
		}
		return string.Empty;
	}

	/// <summary>
	/// 指定の範囲にあるURIと思われる文字列にハイパーリンクをはります。
	/// </summary>
	public void AutoLinkRange(int start, int length)
	{
		// For each link word, Find is repeated from start until nothing is found or the hit is at
		// or past end, which is exclusive. Each accepted hit is extended to a word end, coloured,
		// and replaced by a link. The caller's selection and formatting are saved first and
		// restored only if a link was added.
		if (AutoLinkEnabled == false)	// 自動変換をおこなわないときは
		{
			return;
		}

		// あらかじめ選択位置を退避しておき、処理終了後に元に戻します。
		int oldStart = this.Selection.Start;
		int oldLength = this.Selection.Length;
		
		System.Drawing.Color oldColor = this.Selection.ForeColor;
		FontUnderlineStyle oldStyle = this.Selection.Underline;

		bool hyAdded = false;		// ハイパーリンクをはったかどうか

		int end = start + length;	// 範囲の指定は指定位置から指定文字列分の終端まで

		//ハイパーリンク扱いになった領域を退避しておく
		System.Collections.ArrayList hyList = new System.Collections.ArrayList();

		// total must track the current text length because FindWordEnd stops at it; it is reloaded
		// after every inserted link.
		TextCharCollection tcts = this.TextChars;
		int total = tcts.Count;

		// ハイパーリンクとして認識する開始位置を決定できるか。
		// 決定できないとき (ExpandSelection が例外を投げるとき) は false
		bool canDetectHyperLink = true;

		//URIのつづりを配列にしたものから、
		//先頭から１つずつすすめて処理していく
		IEnumerator enu = linkWords.GetEnumerator();
		while (enu.MoveNext())
		{
			string findString = (string)enu.Current;
            
			//範囲内で文字列候補を探し、文字列で後方に連続して文字があるときはその文字列を微修正する
			int findPos = start;

			while (true)
			{
				// 範囲内で文字を探し、文字列で後方に連続して文字があるときはその文字列を微修正し、
				// 見つからなくなったらループを抜ける
				findPos = this.Find(findString, findPos, TXTextControl.FindOptions.NoHighlight | TXTextControl.FindOptions.NoMessageBox);

				// Find returns a negative value when the word no longer occurs.
				if (findPos < 0 || findPos >= end)	//見つからなくなったら抜ける
				{
					break;
				}

				// 探した結果が、すでにハイパーリンクになっている箇所内だったら、次の箇所から
				// 探すのを再開する。ハイパーリンクになっている箇所を文字列として見つけては
				// ならない。
				bool contains = false;
				IEnumerator spans = hyList.GetEnumerator();
				while(spans.MoveNext())
				{
					LinkSpan range = (LinkSpan)spans.Current;
					if (range.Contains(findPos))
					{
						// Moving one position past the hit before continuing is what lets the
						// search advance; without it Find would return the same position forever.
						findPos++;
						contains = true;
						break;
					}
				}
				if (contains)
				{
					continue;		// ループ末尾へ
				}

				// ハイパーリンクを範囲決定から除外できるフィールド
				if (canDetectHyperLink)
				{
					try
					{
						if (this.HypertextLinks.Count > 0)
						{
							foreach(HypertextLink hl in this.HypertextLinks)
							{
								// A hit from hl.Start - 1 up to hl.Start + hl.Length - 1 counts as
								// inside an existing link, and findPos moves one step for each
								// link that matches.
								if (findPos >= (hl.Start - 1) && findPos < (hl.Start + hl.Length))
								{
									findPos++;
									contains = true;
								}
							}
						}
					}
					catch (Exception)
					{
						// After one failure while reading existing links, they are no longer
						// checked for the rest of this call.
						canDetectHyperLink = false;
					}
				}

				if (contains)
				{
					continue;	// ループ末尾へ
				}

				//前の文字がすでに半角英数の場合は何もしない。
				if (findPos != start && Char.IsLetterOrDigit(tcts[findPos].Char))
				{
					// tcts[findPos] is the character just before the hit, given the +1 indexing; a
					// letter or digit there means the hit is inside a longer word, so it is
					// skipped. A hit exactly at start is never skipped this way.
					findPos++;
				}
				else
				{

					int selectStart = findPos;

					findPos++;
					// The word runs from the hit to whitespace or to the first of two consecutive
					// non-link characters; see FindWordEnd.
					findPos = FindWordEnd(tcts, findPos, end, total);    // ch14033

					// 文字列の始点から終点までを選択
					this.Select(selectStart, findPos - selectStart);

					// ハイパーリンクとして認識された文字列の色とアンダーラインを変える
					this.Selection.ForeColor = Color.Blue;
					this.Selection.Underline = TXTextControl.FontUnderlineStyle.Single;

					//今くっついた領域一覧に気づき番号を追加する
					hyList.Add(new LinkSpan(selectStart, (findPos - selectStart)));

					// 選択された文字列からハイパーリンク領域オブジェクトを作成し、
					// もとのテキストを削除して文字列を挿入するが、
					// 表示上は文字列として見えないようにする
					HypertextLink hl = CreateLink(this.Selection.Text, StringDecryptor.Decrypt("ᒾᓜᓎᒽᓎᓡᓝ"));
					// The selected text is deleted and a link with the same text is added, so the
					// words stay visible as a link. Its target is the fixed marker that
					// OnHypertextLinkClicked recognises, which makes it open the link text itself.
					this.Selection.Text = string.Empty;
					this.HypertextLinks.Add(hl);
					hyAdded = true;

					//最新の文字数をリロードして対処。ch14033
					total = tcts.Count;
				}
			}
		}

		// Selection and formatting are only touched again when a link was added, so a call that
		// links nothing leaves them as they were.
		if (hyAdded == true)
		{
			// 選択位置と色を元に戻す
			this.Select(oldStart, oldLength);
			this.Selection.ForeColor = oldColor;
			this.Selection.Underline = oldStyle;
		}
	}

	/// <summary>
	/// ハイパーリンクを自動的にコントロールで扱うかどうかの設定をおこないます。
	/// </summary>
	public bool AutoLinkEnabled
	{
		get
		{
			return autoLinkEnabled;
		}
		set
		{
			autoLinkEnabled = value;
		}
	}

	/// <summary>
	/// ハイパーリンクが押されたときに、Windows 標準のエディターなどで受け渡しができない独自の形
	/// ブラウザを呼び出して処理を行うかどうかを示す値を取得または設定します。
	/// </summary>
	public bool AutoLinkWords
	{
		get
		{
			return autoLinkWords;
		}
		set
		{
			autoLinkWords = value;
		}
	}

	/// <summary>
	/// URIとして認識する文字列<see langword="ArrayList"/>を取得または設定します。
	/// </summary>
	public System.Collections.ArrayList LinkWords
	{
		get
		{
			return linkWords;
		}
	}

	public bool HasPendingText
	{
		get
		{
			// True only while Content holds RTF that is waiting for the window handle.
			if (pendingRtf == null)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// The menu is detached from the control before it is disposed, and Popup is unhooked
			// first, so the control never refers to a disposed menu.
			this.ContextMenu = null;

			if (contextMenu != null)
			{
				contextMenu.Popup -= this.UpdateMenuState;
				contextMenu.Dispose();
				contextMenu = null;
			}
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// Scans positions from start while below total and at most end, and returns where the link
	/// word ends. Whitespace ends the word at that position. A first non-link character is
	/// remembered; a second one in a row ends the scan there, and a link character clears the mark.
	/// For "abc.de x" scanned from 1, '.' is followed by 'd', so the word ends at the space, 6. For
	/// "abc." at end of text, the trailing '.' stays marked and 3 is returned.
	/// </summary>
	protected static int FindWordEnd(TXTextControl.TextCharCollection collection, int start, int end, int total)
	{
		bool foundDelimiter = false;

		int position = start;

		for ( ; start < total && start <= end; start++)
		{
			char ch = collection[start + 1].Char;
			if (IsSeparator(ch))
			{
				//スペースがあったら終了
				position = start;
				break;
			}


			if (!IsLinkChar(ch))
			{
				if (foundDelimiter)
				{
					break;
				}
				else
				{
					foundDelimiter = true;
					position = start;
				}
			}
			else
			{
				foundDelimiter = false;
			}
		}

		if (foundDelimiter == false)
		{
			// With no pending delimiter, a scan that ran off the text or past end ends the word
			// where scanning stopped.
			if (start == total || start > end)
			{
				position = start;
			}
		}

		return position;
	}

	protected static bool IsSeparator(char c)
	{
		return char.IsWhiteSpace(c);	// 空白?
	}

	/// <summary>
	/// Letters and digits plus the listed symbols. Characters such as '.', ':' and '?' are not
	/// listed, so FindWordEnd accepts them only singly inside a word.
	/// </summary>
	protected static bool IsLinkChar(char c) 
	{
		if (char.IsLetterOrDigit(c))	// 数字か文字?
		{
			return true;
		}

		switch (c)
		{
			case '#':
			case '$':
			case '%':
			case '&':
			case '*':
			case '+':
			case '-':
			case '/':
			case '=':
			case '@':
			case '\\':
			case '^':
			case '_':
			case '|':
			case '~':
				return true;

			default:
				break;
		}

		return false;
	}

	protected override void OnHandleCreated(EventArgs e)
	{ 
		try 
		{
			// Pending RTF can only be loaded once the handle exists; suppressChanged keeps the
			// load from raising Changed, and exceptions from the base handler are ignored.
			suppressChanged = true;
			try
			{
				base.OnHandleCreated(e);
			}
			catch
			{
			}

			if (pendingRtf != null)
			{
				this.Load(pendingRtf, StringStreamType.RichTextFormat);
				// Cleared only after Load returns, so the RTF stays pending if Load throws.
				pendingRtf = null;
			}
		}
		catch (Exception)
		{
			if (pendingRtf != null) 
			{
				// If loading throws, a 100 ms timer retries once through OnLoadTimerTick.
				this.loadTimer = new System.Windows.Forms.Timer();
				this.loadTimer.Tick += new EventHandler(this.OnLoadTimerTick);
				this.loadTimer.Interval = 100;
				this.loadTimer.Start();
			}
		} 
		finally
		{
			suppressChanged = false;
		}
	}

	protected HypertextLink CreateLink(string text, string target)
	{
		// Links are created deletable and editable so users can change or remove their text like
		// normal text.
		HypertextLink hl = new TXTextControl.HypertextLink(text, target);
		hl.Deleteable = true;
		hl.DoubledInputPosition = true;
		hl.Editable = true;
		hl.ShowActivated = true;
		
		return hl;
	}

	protected override void OnKeyPress(KeyPressEventArgs e)
	{
		base.OnKeyPress (e);

		// Whitespace ends the typed word: the range since typingStart is linked, and typing resets
		// whether or not linking succeeded.
		if (char.IsWhiteSpace(e.KeyChar))
		{
			// 文字入力位置にハイパーリンク属性を設定
			try
			{
				this.LinkTypedWord();
			}
			catch (System.Exception)
			{
				// 画面クリック直後の InputPosition.TextPosition は TXTextControl の制限により取得できないことがあり、
				// 例外が発生します。
			}
			typing = false;
		}
		else if (!char.IsControl(e.KeyChar))
		{
			// Only a printable key starts a new word; control keys such as backspace leave typing
			// unchanged.
			if (typing == false)
			{
				typing = true;
				typingStart = this.Selection.Start;
			}
		}

		// バックスペースで URI として処理した領域の文字をふっとばしていたら
		// 文字属性を通常に戻す
		if (e.KeyChar == '\b')
		{
			// At text position 0, the link from HypertextLinks.GetItem() is removed if backspacing
			// has emptied its text, and the link colour and underline are reset to black with no
			// underline.
			if (this.InputPosition.TextPosition == 0)
			{
				HypertextLink hl = this.HypertextLinks.GetItem();
				if (hl == null)
				{
					return;
				}

				if (hl.Text.Length == 0) // ch14019.60
				{
					this.HypertextLinks.Remove(hl);
					this.Selection.Underline = FontUnderlineStyle.None;
					this.Selection.ForeColor = Color.Black;
				}
			}
		}
	}

	protected override void OnHypertextLinkClicked(TXTextControl.HypertextLinkEventArgs e)
	{
		bool done = false;		// 処理したかどうか

		if (AutoLinkWords)
		{
			string target = e.HypertextLink.Target;
			// Links made by AutoLinkRange carry the fixed marker target, so their visible text is
			// used as the address instead.
			if (StringDecryptor.Decrypt("ᒾᓜᓎᒽᓎᓡᓝ") == target)
			{
				target = e.HypertextLink.Text;
			}

			string launchTarget = ToLaunchTarget(target);
			if (launchTarget != null)
			{
				try
				{
					System.Diagnostics.Process.Start(launchTarget);
					done = true;
				}
				catch
				{
				}
			}
		}

		// The base handler runs when AutoLinkWords is off, the target cannot be launched, or
		// Process.Start throws.
		if (done == false)
		{
			base.OnHypertextLinkClicked (e);
		}
	}

	/// <summary>
	/// リンク先を Web またはメールのアドレスとして解釈し、起動に使う文字列を返します。
	/// </summary>
	private static string ToLaunchTarget(string target)
	{
		if (string.IsNullOrEmpty(target))
		{
			return null;
		}

		Uri uri;
		// A string that is not an absolute URI is retried with the http scheme prefixed, so a bare
		// host name still opens. Only http, https, ftp, mailto, news and nntp are returned; any
		// other scheme or an unparsable string gives null.
		if (!Uri.TryCreate(target, UriKind.Absolute, out uri)
			&& !Uri.TryCreate(Uri.UriSchemeHttp + Uri.SchemeDelimiter + target, UriKind.Absolute, out uri))
		{
			return null;
		}

		string scheme = uri.Scheme;
		if (scheme == Uri.UriSchemeHttp || scheme == Uri.UriSchemeHttps || scheme == Uri.UriSchemeFtp
			|| scheme == Uri.UriSchemeMailto || scheme == Uri.UriSchemeNews || scheme == Uri.UriSchemeNntp)
		{
			return uri.AbsoluteUri;
		}

		return null;
	}

	/// <summary>
	/// 新規文字列入力中の場合に、文字列入力予測される場所に URI があったときに、
	/// URI が自動認識されているように、属性情報を設定します。
	/// </summary>
	protected void LinkTypedWord()
	{
		if (AutoLinkEnabled == false || typing == false)
		{
			return;
		}

		int oldStart = this.Selection.Start;
		int oldLength = this.Selection.Length;
		
		System.Drawing.Color oldColor = this.Selection.ForeColor;
		FontUnderlineStyle oldStyle = this.Selection.Underline;

		int start, length;
		// The range runs from typingStart to the current text position; with typingStart 20 and
		// position 27, AutoLinkRange(20, 7) runs.
		start = typingStart;
		length = this.InputPosition.TextPosition;
		if (length > start)
		{
			bool oldHideSelection = this.HideSelection;
			// Hides the selecting and restoring done by AutoLinkRange while it works; restored in
			// finally even if linking throws.
			this.HideSelection = true;

			// 処理終了後にプロパティを戻す
			try
			{
				try
				{
					this.AutoLinkRange(start, length - start);
				}
				catch (System.Exception)
				{
				}
			}
			finally
			{
				this.HideSelection = oldHideSelection;
			}
		}
		else
		{
			// A position not beyond typingStart, for example after the caret moved back, abandons
			// the word.
			typing = false;
		}
	}

	/// <summary>
	/// コンテンツが変更されたときに発生するイベントです。
	/// </summary>
	protected override void OnChanged(EventArgs e)
	{
		// Changed is dropped only while pending RTF is being loaded.
		if (suppressChanged == false)
		{
			base.OnChanged(e);
		}
	}

	protected System.Windows.Forms.ContextMenu BuildContextMenu()
	{
		if (contextMenu == null)
		{
			// Items are added in this order: undo, separator, cut, copy, paste with linking,
			// delete, plain paste, separator, select all, separator, insert link, insert date,
			// insert date and time. That gives 13 items at indices 0 to 12.
			contextMenu = new System.Windows.Forms.ContextMenu();
			contextMenu.MenuItems.Add(StringDecryptor.Decrypt("ᒏᒾᓗᓍᓘ"), new System.EventHandler(this.UndoEdit));
			contextMenu.MenuItems.Add(StringDecryptor.Decrypt("ᒖ"));
			contextMenu.MenuItems.Add(StringDecryptor.Decrypt("ᒬᓞᒏᓝ"), new System.EventHandler(this.CutText));
			contextMenu.MenuItems.Add(StringDecryptor.Decrypt("ᒏᒬᓘᓙᓢ"), new System.EventHandler(this.CopyText));
			contextMenu.MenuItems.Add(StringDecryptor.Decrypt("ᒏᒹᓊᓜᓝᓎ"), new System.EventHandler(this.PasteText));
			contextMenu.MenuItems.Add(StringDecryptor.Decrypt("ᒏᒭᓎᓕᓎᓝᓎ"), new System.EventHandler(this.DeleteSelection));
			contextMenu.MenuItems.Add(StringDecryptor.Decrypt("ᒹᓊᓜᓝᓎᒉᒹᓕᓊᓒᓗᒉᒽᓎᒏᓡᓝ"), new System.EventHandler(this.PasteFromClipboard));
			contextMenu.MenuItems.Add(StringDecryptor.Decrypt("ᒖ"));
			contextMenu.MenuItems.Add(StringDecryptor.Decrypt("ᒼᓎᓕᓎᓌᓝᒉᒏᒪᓕᓕ"), new System.EventHandler(this.SelectAllText));
			contextMenu.MenuItems.Add(StringDecryptor.Decrypt("ᒖ"));
			contextMenu.MenuItems.Add(StringDecryptor.Decrypt("ᒲᓗᓜᓎᓛᓝᒉᒏᒵᓒᓗᓔ"), new System.EventHandler(this.InsertLink));
			contextMenu.MenuItems.Add(StringDecryptor.Decrypt("ᒏᒲᓗᓜᓎᓛᓝᒉᒭᓊᓝᓎ"), new System.EventHandler(this.InsertDate));
			contextMenu.MenuItems.Add(StringDecryptor.Decrypt("ᒲᓗᓜᓎᓛᓝᒉᒏᒽᓒᓖᓎᓜᓝᓊᓖᓙ"), new System.EventHandler(this.InsertDateTime));

			// Enabled states are refreshed each time the menu opens; Dispose removes this handler.
			contextMenu.Popup += new System.EventHandler(this.UpdateMenuState);
		}

		return contextMenu;
	}
	protected void UpdateMenuState(object sender, System.EventArgs e)
	{
		if (contextMenu != null)
		{
			//０「やりなおし」
			contextMenu.MenuItems[0].Enabled = this.CanUndo;

			//１「-」

			//２「切り取り」
			contextMenu.MenuItems[2].Enabled = this.CanCopy;
			//３「コピー」
			contextMenu.MenuItems[3].Enabled = this.CanCopy;

			//４「貼り付け」
			contextMenu.MenuItems[4].Enabled = this.CanPaste;

			//５「削除」
			contextMenu.MenuItems[5].Enabled = (this.Selection != null && this.Selection.Length > 0);

			//６「すべてを選択する」
			contextMenu.MenuItems[6].Enabled = true;

			//７「-」

			//８「直接URLを指定する」
			contextMenu.MenuItems[8].Enabled = true;

			//９「-」

			//10「今日の日付」
			contextMenu.MenuItems[10].Enabled = true;
			//11「今の時刻」
			contextMenu.MenuItems[11].Enabled = true;
			//12「今日の時刻」
			contextMenu.MenuItems[12].Enabled = true;
		}
	}

	protected void UndoEdit(object sender, System.EventArgs e)
	{
		this.Undo();
	}

	protected void CutText(object sender, System.EventArgs e)
	{
		this.Cut();
	}

	protected void CopyText(object sender, System.EventArgs e)
	{
		this.Copy();
	}

	protected void PasteText(object sender, System.EventArgs e)
	{
		// Menu paste goes through PasteAndLink, so pasted URIs are linked.
		this.PasteAndLink();
	}

	protected void DeleteSelection(object sender, System.EventArgs e)
	{
		if (this.Selection != null)
		{
			this.Selection.Text = string.Empty;
		}
	}

	protected void PasteFromClipboard(object sender, System.EventArgs e)
	{
		try
		{
			// Inserts plain clipboard text without auto-linking, and ignores any clipboard
			// failure.
			IDataObject iData = Clipboard.GetDataObject();

			if (iData != null && iData.GetDataPresent(typeof(String)))
			{
				string s = iData.GetData(typeof(String)) as string;

				if (s != null)
				{
					this.Selection.Text = s;
				}
			}
		}
		catch (System.Runtime.InteropServices.ExternalException)
		{
			return;
		}
		catch (System.Exception)
		{
			return;
		}
	}

	protected void SelectAllText(object sender, System.EventArgs e)
	{
		this.SelectAll();
	}

	protected void InsertLink(object sender, System.EventArgs e)
	{
		string link = string.Empty;
		string alt = string.Empty;
		// The dialog starts empty. A blank link text falls back to the address, and nothing is
		// added when the address is blank or the control cannot add a link.
		using (LinkDialog straightURIDlg = new LinkDialog())
		{
			straightURIDlg.SetLinkText(link);
			straightURIDlg.SetAddress(alt);
			if (AppInfo.ShowDialog(straightURIDlg, null) == DialogResult.OK)
			{
				link = straightURIDlg.GetLinkText();
				alt = straightURIDlg.GetAddress();
				if (StringUtil.IsBlank(link))
				{
					link = alt;
				}

				if (this.HypertextLinks.CanAdd == true && !StringUtil.IsBlank(alt))
				{
					Color color = this.Selection.ForeColor;
					FontUnderlineStyle style = this.Selection.Underline;
					try
					{
						// The link is added with blue underline formatting, and the previous
						// formatting is restored in finally so text typed afterwards looks normal.
						this.Selection.Text = string.Empty;
						this.Selection.ForeColor = System.Drawing.Color.Blue;
						this.Selection.Underline = FontUnderlineStyle.Single;
						// 登録
						HypertextLink hL = CreateLink(link, alt);
						this.HypertextLinks.Add(hL);
					}
					finally
					{
						this.Selection.ForeColor = color;
						this.Selection.Underline = style;
					}
				}
			}
		}
	}

	protected void InsertDate(object sender, System.EventArgs e)
	{
		this.Selection.Text = DateTime.Today.ToShortDateString();
	}

	protected void InsertDateTime(object sender, System.EventArgs e)
	{
		DateTime dT = DateTime.Now;
		// The encoded format string combines the short date and the short time of one DateTime.Now
		// reading.
		this.Selection.Text = string.Format(StringDecryptor.Decrypt("ᓤᒙᓦᒉᓤᒚᓦ"), dT.ToShortDateString(), dT.ToShortTimeString());
	}

	/// <summary>
	/// RichText 形式のデーターを取得または書き込みします。
	/// </summary>
	public string Content
	{
		get
		{
			// Before creation the getter returns the pending RTF or empty; after creation it
			// returns empty for blank text, otherwise the saved RTF.
			if (this.Created)
			{
				if (StringUtil.IsBlank(this.Text))
				{
					return string.Empty;
				}

				string destination;
				this.Save(out destination, StringStreamType.RichTextFormat);

				return destination;
			}
			else
			{
				if (pendingRtf != null)
				{
					return pendingRtf;
				}

				return string.Empty;
			}
		}
		set
		{
			// Blank content clears both the pending RTF and the current text. Non-blank content
			// loads at once if the control is created, or waits in pendingRtf until it is. Changed
			// is raised in every case, subject to suppressChanged.
			if (value == null || StringUtil.IsBlank(value))
			{
				pendingRtf = null;
				this.SelectAll();
				if (this.Selection != null && this.Selection.Text != null)
				{
					this.Selection.Text = string.Empty;
				}
			}
			else if (this.Created)
			{
				this.Load(value, StringStreamType.RichTextFormat);
			}
			else
			{
				pendingRtf = value;
			}

			this.OnChanged(System.EventArgs.Empty);
		}
	}

	void OnLoadTimerTick(object sender, System.EventArgs e)
	{
		try 
		{
			this.suppressChanged = true;
			if (pendingRtf != null) 
			{
				// A single retry: the timer is stopped and disposed in finally even if Load throws
				// again, and in that case the RTF stays pending.
				this.Load(pendingRtf, StringStreamType.RichTextFormat);
				pendingRtf = null;
			}
        } 
		finally
		{
			this.suppressChanged = false;

            if (this.loadTimer != null)
			{
				this.loadTimer.Stop();
				this.loadTimer.Dispose();
				this.loadTimer = null;
			}
        }
	}
}
