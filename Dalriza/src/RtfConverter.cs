using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Utility class for building RTF string from plain text.
/// </summary>
public class RtfConverter {

		private static RtfParser rtfParser=null;
		private static RichTextBox richTextBox=null;
		private static HybridDictionary generalFonts=null;

		public static void SetRichTextBox(RichTextBox richTextBox_) {
			richTextBox=richTextBox_;
		}

		///	<summary>
		///	Extract the text returns the plain text in
		/// the RTF string.
		///	</summary>
		/// <param name="rtfString">
		/// RTF string to be converted to plain text.
		/// </param>
		/// <returns>
		/// Plain text
		/// </returns>

		public static string ToPlainText(string rtfString) {
			// Blank input returns an empty string and never touches the text box or the parser.
			if (StringUtil.IsBlank(rtfString)) return string.Empty;

			string returnStr;
			try
			{
				// The text box, when set, is preferred. A disposed one is dropped for good, and
				// any failure while using it falls back to the built-in parser.
				if(richTextBox!=null) 
				{
					if (richTextBox.IsDisposed)
					{
						richTextBox=null;
					}
					else
					{
						richTextBox.Rtf=rtfString;
						// Newlines from the text box are normalized so both paths return the same
						// line endings.
						returnStr=StringUtil.NormalizeNewlines(richTextBox.Text);
						return(returnStr);
					}
				}
			}
			catch(Exception) { 
			}

			string returnStr_;
			returnStr_=string.Empty;
			// One parser instance is created lazily and shared by all calls.
			if(rtfParser==null) {
				rtfParser=new RtfParser();
			}
			
			try {
				rtfParser.Parse(rtfString);
			} catch {}
			// On a parse error OutputText still holds whatever text was gathered before the
			// failure.
			returnStr_=rtfParser.OutputText;
			return(returnStr_);				
		}

		/// <summary>
		/// Converts a string to RTF using the default font.
		/// </summary>
		/// <param name="txt"> plain text to be converted</param>
		public static string ToRtf(string txt) {
			return(ToRtfWithFont(txt, StringDecryptor.Decrypt("ᒪᓛᓒᓊᓕ"), 10f));
		}

		/// <summary>
		/// Wraps plain text as an RTF document in the given font and size. A null text is treated
		/// as empty.
		/// </summary>
		public static string ToRtfWithFont(string txt, string fontFamily, float fontSize) {
			if(txt==null) {
				txt=string.Empty;
			}
			// The application's line separator is replaced before encoding, so each line break is
			// written as one paragraph mark.
			if(txt.IndexOf(AppInfo.LineSeparator)>=0){
				txt=txt.Replace(AppInfo.LineSeparator,StringDecryptor.Decrypt("ᑳ"));
			}
			StringBuilder result=new StringBuilder();
			result.Append(StringDecryptor.Decrypt("ᓤᓅᓛᓝᓏᒚᓅᓊᓗᓜᓒᓅᓊᓗᓜᓒᓌᓙᓐᒚᒛᒞᒛᓅᓍᓎᓏᓏᒙᓅᓍᓎᓏᓕᓊᓗᓐᒚᒙᒜᒜ"));
			
			// The font is used only to read its family, name, style and size, and it is disposed
			// even if building the markup throws.
			Font font=new Font(fontFamily, fontSize);
			try 
			{
				result.Append(BuildFontTable(font));
				result.Append(BuildPlainTextBody(txt, font));
			}
			finally {
				font.Dispose();
			}
			return(result.ToString());
		}

		private static string BuildFontTable(Font font) {
			StringBuilder builder=new StringBuilder();
			builder.Append(StringDecryptor.Decrypt("ᓤᓅᓏᓘᓗᓝᓝᓋᓕᓤᓅᓏᒙ"));
			builder.Append(StringDecryptor.Decrypt("ᓅ"));

			// The family-to-markup map is built once and cached. Families not in it use the entry
			// stored under the fallback key.
			if(generalFonts==null) {
				generalFonts=new HybridDictionary();
				generalFonts.Add(FontFamily.GenericMonospace.Name, StringDecryptor.Decrypt("ᓅᓏᓖᓘᓍᓎᓛᓗ"));
				generalFonts.Add(FontFamily.GenericSansSerif.Name, StringDecryptor.Decrypt("ᓅᓏᓜᓠᓒᓜᓜ"));
				generalFonts.Add(FontFamily.GenericSerif.Name, StringDecryptor.Decrypt("ᓅᓏᓛᓘᓖᓊᓗ"));
				generalFonts.Add(StringDecryptor.Decrypt("ᒾᒷᒴᒷᒸᓀᒷ"), StringDecryptor.Decrypt("ᓅᓏᓗᓒᓕ"));
			}

			if(generalFonts.Contains(font.FontFamily.Name)) {
				builder.Append(generalFonts[font.FontFamily.Name]);
			} else {
				builder.Append(generalFonts[StringDecryptor.Decrypt("ᒾᒷᒴᒷᒸᓀᒷ")]);
			}

			builder.Append(StringDecryptor.Decrypt("ᓅᓏᓌᓑᓊᓛᓜᓎᓝᒙᒉ"));
			builder.Append(font.Name); // font name	
			builder.Append(StringDecryptor.Decrypt("ᒤᓦᓦ"));
			return(builder.ToString());
		}

		private static string BuildPlainTextBody(string txt, Font font) {
			StringBuilder builder=new StringBuilder();
			builder.Append(StringDecryptor.Decrypt("ᓅᓟᓒᓎᓠᓔᓒᓗᓍᒝᓅᓞᓌᒚᓅᓙᓊᓛᓍᓅᓌᓏᒚᓅᓏᒙᓅᓏᓜᒛᒙ"));
			if(font.Bold) {
				builder.Append(StringDecryptor.Decrypt("ᓅᓋ"));
			}
			if(font.Italic) {
				builder.Append(StringDecryptor.Decrypt("ᓅᓒ"));
			}
			if(font.Strikeout) {
				builder.Append(StringDecryptor.Decrypt("ᓅᓜᓝᓛᓒᓔᓎ"));
			}
			if(font.Underline) {
				builder.Append(StringDecryptor.Decrypt("ᓅᓞᓕ"));
			}
			builder.Append(StringDecryptor.Decrypt("ᓅᓏᒙ")); 
			builder.Append(StringDecryptor.Decrypt("ᓅᓏᓜ"));
			//this must be set according the font size
			builder.Append((int)System.Math.Round(2 * font.SizeInPoints, 0));
			builder.Append(StringDecryptor.Decrypt("ᒉ"));

			// Newline, tab, backslash and apostrophe get their own escapes, and braces are preceded
			// by a backslash. Printable ASCII 32 to
			// 127 is copied as is, other values below 256 become a two-digit hex escape, and
			// anything higher becomes a Unicode escape.
			foreach(char ch in txt) {
				if(ch=='\n') {
					builder.Append(StringDecryptor.Decrypt("ᓅᓙᓊᓛᒉ"));
				} else if (ch=='\t') {
					builder.Append(StringDecryptor.Decrypt("ᓅᓝᓊᓋᒉ"));
				} else if (ch=='\\') {
					builder.Append(StringDecryptor.Decrypt("ᓅᓅ"));
				} else if (ch=='\'') {
					builder.Append(StringDecryptor.Decrypt("ᓅᓛᓚᓞᓘᓝᓎᒉ"));
				} else {
					int ich= ch;
					if(ich>=32 && ich < 128) {
						if(ch=='{' || ch=='}') builder.Append('\\');
						builder.Append(ch);
					} else if(ich < 256) {
						builder.Append(StringDecryptor.Decrypt("ᓅᒐ"));
						HexUtil.AppendHex((byte) ich, builder);
					} else if(ich < 32768) {
						builder.Append(string.Format(StringDecryptor.Decrypt("ᓅᓞᓤᒙᓦᒨ"), ich));
					} else {
						// Unicode escape parameters are signed 16-bit, so values from 32768 up are
						// written negative; for example U+FFFD (65533) is written as -3.
						builder.Append(string.Format(StringDecryptor.Decrypt("ᓅᓞᓤᒙᓦᒨ"), ich - 2 * 32768));
					}
				}
			}
			// The style flags turned on before the text are turned off again in the same order
			// after it.
			if(font.Bold) {
				builder.Append(StringDecryptor.Decrypt("ᓅᓋᒙ"));
			}
			if(font.Italic) {
				builder.Append(StringDecryptor.Decrypt("ᓅᓒᒙ"));
			}
			if(font.Strikeout) {
				builder.Append(StringDecryptor.Decrypt("ᓅᓜᓝᓛᓒᓔᓎᒙ"));
			}
			if(font.Underline) {
				builder.Append(StringDecryptor.Decrypt("ᓅᓞᓕᓗᓘᓗᓎ"));
			}
			builder.Append(StringDecryptor.Decrypt("ᓅᓏᒙ"));
			builder.Append(StringDecryptor.Decrypt("ᓅᓏᓜᒛᒙ"));
			builder.Append(StringDecryptor.Decrypt("ᓅᓌᓏᒙᓅᓏᓜᒚᒠᓦ"));
			return(builder.ToString());
		}

}
