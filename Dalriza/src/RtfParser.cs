/*
 * Extracts the plain text from an RTF string in one forward pass over its characters. Parse reads
 * each character: braces push and pop a stack of saved parser state, a backslash hands off to
 * ParseControlWord, and other characters go to EmitChar either directly or as hex byte pairs.
 * ParseControlWord reads a keyword name and an optional signed number, then HandleKeyword looks
 * the name up in a static table shared by all instances and emits text, skips a destination or
 * changes a mode. EmitChar decides whether a character reaches textBuilder, based on the
 * destination state and the count of fallback characters still to drop. Parse resets all instance
 * state at the start, so one instance can be reused for many strings; the static byte and char
 * buffers are shared across instances.
 */
using System;
using System.Text;

public class RtfParser {
	#region Local type definitions
		///	<summary>
		///	Parse error type
		///	</summary>
		public enum RTFParseError
			{
			OK,
			/// <summary>
			/// Set when a closing brace has no saved state to pop, or when the group depth goes
			/// negative.
			/// </summary>
			StackUnderflow,
			StackOverflow,
			/// <summary>
			/// Set when the input ends while groups are still open.
			/// </summary>
			UnmatchedBrace,
			InvalidHex,
			/// <summary>
			/// Set when a keyword's type has no handling branch.
			/// </summary>
			BadTable,
			/// <summary>
			/// Catch-all for exceptions during the walk and for an unexpected parse mode.
			/// </summary>
			Assertion,
			/// <summary>
			/// Set when a backslash or a minus sign after a keyword is the last character of the
			/// input.
			/// </summary>
			EndOfFile
			}

		///	<summary>
		///	destination state
		///	</summary>
		protected enum DestinationState
			{
			RDSNormal,
			/// <summary>
			/// While in this state, EmitChar drops every character; PopGroup restores the enclosing
			/// group's state when the group closes.
			/// </summary>
			RDSSkip
			}

		///	<summary>
		///	parse mode
		///	</summary>
		protected enum ParseMode
			{
			RISNormal,
			/// <summary>
			/// Characters are passed to EmitChar without interpretation until binaryCount runs out.
			/// </summary>
			RISBin,
			/// <summary>
			/// The next two characters are read as hex digits that form one byte.
			/// </summary>
			RISHex
			}

		///	<summary>
		///	keyword type
		///	</summary>
		protected enum KeywordType
			{
			/// <summary>
			/// Accepted but ignored, because HandleProperty returns true without doing anything.
			/// </summary>
			Prop,
			/// <summary>
			/// Emits the string held in the keyword's Info.
			/// </summary>
			Char,
			SpecBin,
			SpecHex,
			SpecSkipDest,
			SpecUnicode,
			SpecUnicodeReplacer,
			SpecAnsiCodePage,
			/// <summary>
			/// Starts skipping the content of the current group.
			/// </summary>
			Dest
			}

		///	<summary>
		/// represents a state on the RTF stack
		/// </summary>
		protected class StackEntry {
			ParseMode ris;
			DestinationState rds;
			/// <summary>
			/// Holds the enclosing group's uc value, not a class; PushGroup stores uc here and
			/// PopGroup restores it.
			/// </summary>
			int rtfClass;
			public StackEntry(ParseMode _ris, DestinationState _rds, int _rtfClass) {
				ris=_ris;
				rds=_rds;
				rtfClass=_rtfClass;
			}

			public ParseMode FmtInfoRIS {
				set { ris=value; }
				get { return(ris); }
			}

			public DestinationState FmtInfoRDS {
				set { rds=value; }
				get { return(rds); }
			}

			public int FmtInfoRTFClass {
				set { rtfClass=value; }
				get { return(rtfClass); }
			}

			}
		
		///<summary>
		/// represents a RTF keyword
		/// </summary>
		protected class Keyword {
			String keyword;
			KeywordType keywordType;
			/// <summary>
			/// For Char keywords this is the string to emit; the two-argument constructor leaves it
			/// null.
			/// </summary>
			Object keywordInfo;
			public Keyword(String _keyword, KeywordType _keywordType, Object _keywordInfo) {
				keyword=_keyword;
				keywordType=_keywordType;
				keywordInfo=_keywordInfo;
			}

			public Keyword(String _keyword, KeywordType _keywordType) {
				keyword=_keyword;
				keywordType=_keywordType;
			}
			
			public String Name {
				set { keyword=value; }
				get { return(keyword); }
			}

			public KeywordType Type {
				set { keywordType=value; }
				get { return(keywordType); }
			}

			public Object Info {
				set { keywordInfo=value; }
				get { return(keywordInfo); }
			}
		}
		#endregion


		/// <summary>
		/// Index of the next character to read; ReadChar advances it, and ParseControlWord steps it
		/// back by one to leave a non-space delimiter unread.
		/// </summary>
		private int pos_;
		private StringBuilder textBuilder;
		/// <summary>
		/// Depth of open groups. It moves in step with savedFmtInfoStack.
		/// </summary>
		private int stackTop;
		private System.Collections.Stack savedFmtInfoStack=new System.Collections.Stack();
		private RTFParseError parseError;
		private string rtfString=String.Empty;
		/// <summary>
		/// Number of raw characters still to pass through in binary mode.
		/// </summary>
		private int binaryCount;
		private StringBuilder keywordBuilder=new StringBuilder();
		private StringBuilder keywordValueBuilder=new StringBuilder();
		/// <summary>
		/// Set by the skip-destination marker and cleared by the next keyword, so it affects only
		/// the keyword that follows.
		/// </summary>
		private bool skipDestinationIfUnknown;
		/// <summary>
		/// Number of characters still to drop after a Unicode escape. For example, with uc=1 the
		/// one fallback character after the escape is discarded.
		/// </summary>
		private int skipping;
		/// <summary>
		/// Number of fallback characters after each Unicode escape; Parse starts it at 1, and each
		/// group restores its own value.
		/// </summary>
		private int uc;
		private ParseMode ris=ParseMode.RISNormal;
		private DestinationState rds=DestinationState.RDSNormal;
		/// <summary>
		/// Static scratch buffers used by ConvertCharCode and shared by every instance.
		/// </summary>
		private static byte[] tmpByte=new byte[2];
		private static char[] tmpChar=new char[10];
		/// <summary>
		/// Code page used to decode single bytes below 256; the code-page keyword replaces it.
		/// </summary>
		private Encoding encoding=Encoding.Default;

		public RtfParser() {
			textBuilder=new StringBuilder();
		}

		/// <summary>
		/// Does no bounds check, so callers must compare pos_ with the length before calling.
		/// </summary>
		public char ReadChar() {
			char returnChar=rtfString[pos_];
			pos_++;
			return returnChar;
		}

		/// <summary>
		/// Returns true on success. On failure it returns false and sets ParseError, and whatever
		/// text was emitted up to that point stays in OutputText.
		/// </summary>
		public bool Parse(String _rtfString) {
			// Cleared before the blank check, so a blank input yields empty output instead of the
			// previous result.
			textBuilder.Length=0;
			if(StringUtil.IsBlank(_rtfString)) {
				return(true);
			}
			bool parseSuccessful;
			try {
				// Resets every piece of state left over from an earlier call so the instance can
				// be reused.
				rtfString=_rtfString;
				pos_=0;
				parseError=RtfParser.RTFParseError.OK;
				keywordBuilder.Length=0;
				keywordValueBuilder.Length=0;
				savedFmtInfoStack.Clear();
				stackTop=0;
				ris=RtfParser.ParseMode.RISNormal;
				rds=RtfParser.DestinationState.RDSNormal;
				skipDestinationIfUnknown=false;
				skipping=0;
				uc=1;
				encoding=System.Text.Encoding.Default;
				
				int rtfLen=_rtfString.Length;
				int curInt=0;
				// curInt and firstHex carry a half-read hex byte across loop iterations.
				bool firstHex=true;
				while((pos_<rtfLen)) {
					char curChar=ReadChar();

					// Check for stack underflow
					if(stackTop<0) {
						parseError=RtfParser.RTFParseError.StackUnderflow;
						return(false);
					}

					// Binary mode comes before the switch, so braces and backslashes inside binary
					// data are not interpreted.
					if(ris==RtfParser.ParseMode.RISBin) {
						parseSuccessful=EmitChar(curChar);
						if(!parseSuccessful) {
							return(false);
						}
						continue;
					}
					
					switch(curChar) {
						// Nulls, CR and LF in the RTF source are layout only; line breaks in the
						// output come from keywords.
						case '\0':
							break;
						
						case '\r':
							break;
						
						case '\n':
							break;
						
						case '{':
							bool result=PushGroup();
							if(!result) {
								return(false);
							}
							break;
						case '}':
							result=PopGroup();
							if(!result) {
								return(false);
							}
							break;
						
						case '\\':
							result=ParseControlWord();
							if(!result) {
								return(false);
							}
							break;
																
						default:
							if(ris==RtfParser.ParseMode.RISNormal){
								parseSuccessful=EmitChar(curChar);
								if(!parseSuccessful) {
									return(false);
								}
							} else { // parsing hex
								if(ris!=RtfParser.ParseMode.RISHex) {
									parseError=RtfParser.RTFParseError.Assertion;
									return(false);
								} else {
									if(!HexUtil.IsHexDigit(curChar)) {
										parseError=RtfParser.RTFParseError.InvalidHex;
										return(false);
									}
									
									// two hex chars build an integer value
									curInt<<=4;
									curInt+=HexUtil.HexDigitValue(curChar);
									if(firstHex) {
										// first hex, only keep the hex
										firstHex=false;
									} else {
										// second hex, generate an integer
										char ch=ConvertCharCode(curInt);
										if(!EmitChar(ch)) {
											return(false);
										}								
										
										// reset
										firstHex=true;
										curInt=0;
										// The hex mode covers exactly one byte, so parsing goes
										// back to normal once the byte is emitted.
										ris=RtfParser.ParseMode.RISNormal;
									}
								}
							}
							break;
					} // switch(curChar)
				}
		
				if(stackTop<0) {
					parseError=RtfParser.RTFParseError.StackUnderflow;
					return(false);
				}

				// Any group still open at the end of input counts as a failure.
				if(stackTop>0) {
					parseError=RtfParser.RTFParseError.UnmatchedBrace;
					return(false);
				}

			} catch(Exception) {
				parseError=RtfParser.RTFParseError.Assertion;
				return(false);
			}

			// remove last \r\n in text
			if(textBuilder.Length>1 && textBuilder[textBuilder.Length-1]=='\n' && textBuilder[textBuilder.Length-2]=='\r') {
				textBuilder.Length-=2;
			}

			return(true);
		}

		/// <summary>
		/// Values up to 255 are decoded as one byte in the current encoding. Larger values are
		/// split into a little-endian byte pair and decoded as UTF-16. Example: 0x263A becomes
		/// bytes 0x3A, 0x26, which decode to U+263A.
		/// </summary>
		protected char ConvertCharCode(int curCharAsInt) {
			if(curCharAsInt<=255) {
				// We need to have the codepage set at this stage
				if(encoding!=null) {
					tmpByte[0]=(byte)((curCharAsInt & 0xFF));
					encoding.GetChars(tmpByte, 0, 1, tmpChar, 0);
					return(tmpChar[0]);
				} else {
					// Then they are looking for a unicode character
					return((char)curCharAsInt);

				}
			} else {
				// We get here if we have 2 unicode bytes that need converting
				tmpByte[0]=(byte)((curCharAsInt & 0x00FF));
				tmpByte[1]=(byte)(((curCharAsInt & (~0x00FF)) >> 8));
				
				 System.Text.Encoding.Unicode.GetChars(tmpByte,0,2, tmpChar,0);
				return(tmpChar[0]);
			}
		}

		/// <summary>
		/// This is the single place where text is written. It always returns true, so the callers'
		/// failure checks never trigger from here.
		/// </summary>
		protected bool EmitChar(char curChar) {
			if(ris==RtfParser.ParseMode.RISBin) {
				binaryCount--;
				// When the binary run ends, parsing returns to normal and one pending fallback
				// skip is used up.
				if(binaryCount<=0) {
					ris=RtfParser.ParseMode.RISNormal;
					skipping=Math.Max(0, skipping-1);
				}
			}

			switch(rds) {
				case RtfParser.DestinationState.RDSSkip:
					break;
				case RtfParser.DestinationState.RDSNormal:
					// Output a character. Properties are valid at this point.
					if(skipping>0) {
						skipping--;
					} else {
						textBuilder.Append(curChar);
					}
					break;
				default:
					break;
			}
			return(true);
		}

		/// <summary>
		/// Saves ris, rds and uc for the enclosing group. ris is reset so hex or binary mode does
		/// not carry into the new group, while rds carries in, so skipping continues inside nested
		/// groups.
		/// </summary>
		protected bool PushGroup() {
			savedFmtInfoStack.Push(new StackEntry(ris, rds, uc));

			ris=RtfParser.ParseMode.RISNormal;
			stackTop++;
			return(true);
		}

		protected bool PopGroup() {
			if(savedFmtInfoStack.Count==0) {
				parseError=RtfParser.RTFParseError.StackUnderflow;
				return false;
			}
			// The pop happens before any state changes, so an unmatched brace leaves the current
			// state as it was.
			StackEntry poppedFmtInfo=(StackEntry)savedFmtInfoStack.Pop();

			if(rds!=poppedFmtInfo.FmtInfoRDS) {
				// ApplyDestination always returns true, so this branch only runs the hook when the
				// destination changes.
				if(!ApplyDestination(rds)) {
					return(false);
				}
			}

			ris=poppedFmtInfo.FmtInfoRIS;
			rds=poppedFmtInfo.FmtInfoRDS;
			uc=poppedFmtInfo.FmtInfoRTFClass;
			stackTop--;

			return(true);
		}

		protected bool ApplyDestination(DestinationState rds) {
			return(true);
		}

		/// <summary>
		/// Called after the backslash has been consumed. It reads either one non-letter symbol, or
		/// a letter name followed by an optional signed number and a delimiter.
		/// </summary>
		protected bool ParseControlWord() {
			char ch;
			bool fParam=false;
			bool fNeg=false;
			int param=0;
			int length=rtfString.Length;

			
			keywordBuilder.Length=0;
			keywordValueBuilder.Length=0;

			if (pos_ >= length) {
				parseError=RtfParser.RTFParseError.EndOfFile;
				return(false);
			}
			
			// Get next char after the \
			ch=ReadChar();

			if(!char.IsLetter(ch)) {
				// a control symbol; no delimiter.
				return HandleKeyword(new String(ch, 1), 0, fParam);
			}

			// Read keyword
			while(char.IsLetter(ch) && pos_<length) {
				keywordBuilder.Append(ch);
				ch=ReadChar();
			}

			
			// Check for -ve sign in param
			if(ch=='-') {
				// Handle -ve numbers
				fNeg=true;
				if (pos_>=length) {
					parseError=RtfParser.RTFParseError.EndOfFile;
					return(false);
				}
				ch=ReadChar();		
			}
			

			// Check for digit
			if(char.IsDigit(ch)) {
				fParam=true; // a digit after the control means we have a parameter
				// Read parameter
				while(char.IsDigit(ch) && pos_<length) {
					keywordValueBuilder.Append(ch);
					ch=ReadChar();
				}
				param=int.Parse(keywordValueBuilder.ToString());
				if(fNeg) {
					param=-param;
				}
			}
			// A space delimiter belongs to the keyword and is consumed. Any other character is
			// pushed back, so for "\abc\def" the main loop reads the second backslash next.
			if(ch!=' ') {
				// Roll back pos if ch is not a delimiter
				pos_--;
			}

			return(this.HandleKeyword(keywordBuilder.ToString(), param, fParam));
		}

		/// <summary>
		/// Builds the shared table on the first HandleKeyword call. The indexer replaces existing
		/// entries, so a name registered twice keeps its last type: the name built from the same
		/// literal at 624 and 700 ends up as SpecUnicode.
		/// </summary>
		protected static void InitKeywordTable() {
			keywordTable=new System.Collections.Hashtable();
			Keyword keyword=new Keyword(StringDecryptor.Decrypt("ᓋ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓞ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓒ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓕᓒ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓛᓒ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓏᓒ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓌᓘᓕᓜ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓜᓋᓔᓗᓘᓗᓎ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓜᓋᓔᓌᓘᓕ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓜᓋᓔᓎᓟᓎᓗ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓜᓋᓔᓘᓍᓍ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓜᓋᓔᓙᓊᓐᓎ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓙᓐᓗᓡ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓙᓐᓗᓢ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓙᓐᓗᓍᓎᓌ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓙᓐᓗᓞᓌᓛᓖ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓙᓐᓗᓕᓌᓛᓖ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓙᓐᓗᓞᓌᓕᓝᓛ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓙᓐᓗᓕᓌᓕᓝᓛ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓚᓌ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓚᓕ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓚᓛ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓚᓓ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓙᓊᓙᓎᓛᓠ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓙᓊᓙᓎᓛᓑ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓖᓊᓛᓐᓕ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓖᓊᓛᓐᓛ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓖᓊᓛᓐᓝ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓖᓊᓛᓐᓋ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓙᓐᓗᓜᓝᓊᓛᓝ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓏᓊᓌᓒᓗᓐᓙ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓕᓊᓗᓍᓜᓌᓊᓙᓎ"), KeywordType.Prop);
			keywordTable[keyword.Name]=keyword;
			// Char entries emit their Info string character by character through EmitChar, so the
			// destination and skipping rules still apply to them.
			keyword=new Keyword(StringDecryptor.Decrypt("ᓙᓊᓛ"), KeywordType.Char, StringDecryptor.Decrypt("ᑶᑳ"));
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓝᓊᓋ"), KeywordType.Char, StringDecryptor.Decrypt("ᑲ"));
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓕᓍᓋᓕᓚᓞᓘᓝᓎ"), KeywordType.Char, StringDecryptor.Decrypt("ᒋ"));
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓛᓍᓋᓕᓚᓞᓘᓝᓎ"), KeywordType.Char, StringDecryptor.Decrypt("ᒋ"));
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓋᓒᓗ"), KeywordType.SpecBin);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᒓ"), KeywordType.SpecSkipDest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᒐ"), KeywordType.SpecHex);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓞ"), KeywordType.SpecUnicode);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓞᓌ"), KeywordType.SpecUnicodeReplacer);
			keywordTable[keyword.Name]=keyword;
			// Each Dest entry makes the rest of its group skipped until the closing brace.
			keyword=new Keyword(StringDecryptor.Decrypt("ᓊᓞᓝᓑᓘᓛ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓋᓞᓙᓝᓒᓖ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓌᓘᓕᓘᓛᓝᓋᓕ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓌᓘᓖᓖᓎᓗᓝ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓌᓛᓎᓊᓝᓒᓖ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓍᓘᓌᓌᓘᓖᓖ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓏᓘᓗᓝᓝᓋᓕ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓏᓘᓘᓝᓎᓛ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓏᓘᓘᓝᓎᓛᓏ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓏᓘᓘᓝᓎᓛᓕ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓏᓘᓘᓝᓎᓛᓛ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓏᓘᓘᓝᓗᓘᓝᓎ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓏᓝᓗᓌᓗ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓏᓝᓗᓜᓎᓙ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓏᓝᓗᓜᓎᓙᓌ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓑᓎᓊᓍᓎᓛ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓑᓎᓊᓍᓎᓛᓏ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓑᓎᓊᓍᓎᓛᓕ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓑᓎᓊᓍᓎᓛᓛ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓒᓗᓏᓘ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓔᓎᓢᓠᓘᓛᓍᓜ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓘᓙᓎᓛᓊᓝᓘᓛ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓙᓒᓌᓝ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓙᓛᓒᓗᓝᓒᓖ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓙᓛᓒᓟᓊᓝᓎᒚ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓛᓎᓟᓝᓒᓖ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓛᓡᓎ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓜᓝᓢᓕᓎᓜᓑᓎᓎᓝ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓜᓞᓋᓓᓎᓌᓝ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓝᓌ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓝᓒᓝᓕᓎ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓝᓡᓎ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓡᓎ"), KeywordType.Dest);
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓤ"), KeywordType.Char, StringDecryptor.Decrypt("ᓤ"));
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓦ"), KeywordType.Char, StringDecryptor.Decrypt("ᓦ"));
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓅ"), KeywordType.Char, StringDecryptor.Decrypt("ᓅ"));
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓕᓒᓗᓎ"), KeywordType.Char, StringDecryptor.Decrypt("ᑶᑳ"));
			keywordTable[keyword.Name]=keyword;
			keyword=new Keyword(StringDecryptor.Decrypt("ᓊᓗᓜᓒᓌᓙᓐ"), KeywordType.SpecAnsiCodePage);
			keywordTable[keyword.Name]=keyword;			
		}

		/// <summary>
		/// An unknown name is ignored, unless the skip-destination marker came just before it; in
		/// that case the current group is skipped. The marker is cleared after every keyword, known
		/// or not.
		/// </summary>
		protected bool HandleKeyword(String keyword, int param, bool hasParam) {
			if(keywordTable==null) {
				InitKeywordTable();
			}
			Keyword k=keywordTable[keyword] as Keyword;
			if(k==null) {
				if(skipDestinationIfUnknown) {
					rds=RtfParser.DestinationState.RDSSkip;
				}
				skipDestinationIfUnknown=false;
				return true;
			}

			skipDestinationIfUnknown=false;
			switch(k.Type) {
				case RtfParser.KeywordType.Prop:
					return HandleProperty(k, param);
					
				case RtfParser.KeywordType.Char:
					string keywordInfo=k.Info as string;
					for(int i=0; i<keywordInfo.Length; i++) {
						char ch=keywordInfo[i];
						if(!EmitChar(ch)) {
							return(false);
						}
					}
					break;
				case RtfParser.KeywordType.Dest:
					return(HandleDestination(k));
					
				case RtfParser.KeywordType.SpecBin:
				case RtfParser.KeywordType.SpecHex:
				case RtfParser.KeywordType.SpecSkipDest:
				case RtfParser.KeywordType.SpecUnicode:
				case RtfParser.KeywordType.SpecUnicodeReplacer:
				case RtfParser.KeywordType.SpecAnsiCodePage:
					return(HandleSpecial(k, param));	
				
				default:
					parseError=RTFParseError.BadTable;
					return(false);
			}
			return true;
		}

		/// <summary>
		/// Formatting properties do not affect the extracted text, so they are accepted without any
		/// change.
		/// </summary>
		protected bool HandleProperty(Keyword keywordClass, int param) {
			return true;
		}

		/// <summary>
		/// Output stays off until the group closes and PopGroup restores the saved destination
		/// state.
		/// </summary>
		protected bool HandleDestination(Keyword k) {
			rds=RtfParser.DestinationState.RDSSkip;
			return true;
		}

		protected bool HandleSpecial(Keyword k, int param) {
			// Inside a skipped destination only SpecBin still runs, so binary data is passed
			// through as raw characters, which EmitChar then drops, and is not read as RTF.
			if(DestinationState.RDSSkip==rds && KeywordType.SpecBin!=k.Type) {
				return(true);
			}
			switch(k.Type) {
				case KeywordType.SpecAnsiCodePage:
					// Later single-byte values are decoded with the code page given by the
					// parameter.
					encoding=Encoding.GetEncoding(param);
					break;
				case KeywordType.SpecBin:
					ris=ParseMode.RISBin;
					binaryCount=param;
					break;
				case KeywordType.SpecSkipDest:
					skipDestinationIfUnknown=true;
					break;
				case KeywordType.SpecHex:
					ris=ParseMode.RISHex;
					break;
				case KeywordType.SpecUnicode:
					int charParam=param;
					// The parameter is treated as signed 16-bit. For example, -4064 becomes
					// 65536-4064=61472 (0xF020), which ConvertCharCode decodes as UTF-16. Positive
					// values up to 255 go through the code page instead.
					if(param<0) {
						charParam=65536+param;
					}								
					char ch=ConvertCharCode(charParam);
					bool result=EmitChar(ch);
					// Set after the emit so the Unicode character itself is kept and only the
					// following uc characters are dropped.
					skipping=uc;
					return(result);
				case KeywordType.SpecUnicodeReplacer:
					// Stored in uc, which PushGroup saves and PopGroup restores, so the value
					// lasts only until the current group closes.
					uc=param;
					break;
				default:
					parseError=RTFParseError.BadTable;
					return false;
			}
			return true;
		}
		#region Properties

		/// <summary>
		/// Returns the text accumulated by the last Parse call, including partial text after a
		/// failure.
		/// </summary>
		public string OutputText {
			get { 
				if(textBuilder!=null) {
					return(textBuilder.ToString());
				}
				return(String.Empty);
			}
		}

		public RTFParseError ParseError {
			get { 
				return(parseError); 
			}
		}

		#endregion

		///	<summary>
		///	RTF keyword table
		///	</summary>
		protected static System.Collections.Hashtable keywordTable=null;
	}
