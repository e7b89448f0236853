/*
 * Builds printer markup strings for receipts, order tables and their headers and footers. It joins
 * fragments fetched from StringTable with fonts, colours and flags read from the shared
 * ValdaLor.Code.Utils.DisplayData, and with values from AppSetup and ConfigStore. The small font
 * builders turn a System.Drawing.Font into markup, and ParseFontSpec reads a Font back from a
 * name-separator-size text. Each header builder picks five fonts and a page-size string according
 * to paper type, builds a logo block, and hands the fonts and size string back through out
 * parameters. BuildTableDocument calls BuildReceiptHeader first and then relies on those outputs
 * for every cell and for the footer.
 */
using System;
using System.Text;
using ResourceLookup;
using TextTools;
using AppConfig;
using AppShell;

namespace ReceiptPrinting
{
    /// <summary>
    /// Turns printer fonts and the shop's display settings into printer markup for receipts,
    /// invoices and order slips. Most builders read the shared ValdaLor.Code.Utils.DisplayData, so
    /// their output follows whatever settings are current at call time.
    /// </summary>
    class ReceiptFormatter
    {
        /// <summary>
        /// Builds the opening fragments from the family name, the size and the caller's colour,
        /// then adds the optional style markers around txt. Bold is opened before italic and italic
        /// is closed before bold, so the two markers nest correctly around the text. txt is
        /// inserted exactly as given, so callers pass text already run through TextHelper.Encode
        /// where that is needed.
        /// </summary>
        public static string BuildStyledFontTag(System.Drawing.Font font, string txt, string fontColor)
        {
            string tmp = StringTable.Get(unchecked(-(-1894189281)) ^ 1893854731) + font.FontFamily.Name;
            // float.ToString() formats with the current culture, so a size of 8.25 comes out as
            // "8,25" on a system whose decimal separator is a comma.
            tmp += StringTable.Get(-1324365007 ^ -1324798957) + font.Size.ToString() + StringTable.Get(unchecked(-1759657560 - 1670750291) ^ 864994837);
            tmp += StringTable.Get(1342296841 ^ -2103093140 ^ -761107205) + fontColor + StringTable.Get(1739911321 ^ 1739882393);
            if (font.Bold) tmp += StringTable.Get(911659209 ^ 911226747);
            if (font.Italic) tmp += StringTable.Get(-992646351 ^ -992768883);
            tmp += txt;
            if (font.Italic) tmp += StringTable.Get(~2106604724 ^ -2107038579);
            if (font.Bold) tmp += StringTable.Get(1703177234 ^ 1703054272);
            tmp += StringTable.Get(-1521297160 ^ -1521205466);
            return tmp;
        }

        /// <summary>
        /// Works like BuildStyledFontTag but has no colour fragment. Every title, cell, signature
        /// line and logo-block line in this class is wrapped this way, usually with one of the five
        /// fonts a header builder picked. The style markers nest in the same order, bold outside
        /// and italic inside.
        /// </summary>
        public static string BuildFontTag(System.Drawing.Font font, string txt)
        {
            string tmp = StringTable.Get(-766458157 ^ -766107591) + font.FontFamily.Name;
            tmp += StringTable.Get(857258308 ^ 857628262) + font.Size.ToString() + StringTable.Get(-614694873 ^ 1491431739 ^ -2084628756);
            if (font.Bold) tmp += StringTable.Get(unchecked(-(-1147376325)) ^ 1147499895);
            if (font.Italic) tmp += StringTable.Get(unchecked(-(-1273873880)) ^ 1273700964);
            tmp += txt;
            if (font.Italic) tmp += StringTable.Get(-540949621 ^ -1472692610 ^ 2013223475);
            if (font.Bold) tmp += StringTable.Get(unchecked(-(-1323637934)) ^ 1323563900);
            tmp += StringTable.Get(~-449337611 ^ 449756884);
            return tmp;
        }

        /// <summary>
        /// Writes only the font description (family, size and any bold or italic flags), with no
        /// enclosed text and no closing pair for a body. BuildTableDocument places the result for
        /// FontSizeTitle[4] inside a fragment ahead of the table.
        /// </summary>
        public static string BuildFontSpec(System.Drawing.Font font)
        {
            string tmp = StringTable.Get(1594171296 >> 6 ^ 24837166) + font.FontFamily.Name;
            tmp += StringTable.Get(unchecked(-1694464859 + 737945925) ^ -956675384) + font.Size.ToString() + StringTable.Get(-365860379 ^ -365461095);
            if (font.Bold) tmp += StringTable.Get(2046476365 ^ 2046568689);
            if (font.Italic) tmp += StringTable.Get(-766458157 ^ -766104011);
            tmp += StringTable.Get(1703177234 ^ 1703052544);
            return tmp;
        }

        /// <summary>
        /// Font description followed by three numeric fragments built from left, top and right,
        /// each formatted with int.ToString().
        /// </summary>
        public static string BuildNumberedFontSpec(System.Drawing.Font font,
			int left, int top, int right)
        {
            string tmp = StringTable.Get(~-1631513540 ^ 1631060883) + font.FontFamily.Name;
            tmp += StringTable.Get(unchecked(304497087 - 1237365637) ^ -933009128) + font.Size.ToString() + StringTable.Get(-717941798 << 4 ^ 1398265308);
            if (font.Bold) tmp += StringTable.Get(1968484799 ^ 1968331011);
            if (font.Italic) tmp += StringTable.Get(-717941798 << 4 ^ 1398265158);
            // left is written only when it is non-zero, while top and right are always written,
            // even when they are 0. For example, left 0, top 5 and right 10 produce only the top
            // and right fragments.
            if (left != 0)
            {
                tmp += StringTable.Get(652076519 ^ 651889919) + left.ToString() + StringTable.Get(-1520838356 ^ -1520488448);
            }
            tmp += StringTable.Get(79914947 ^ 80056053) + top.ToString() + StringTable.Get(640669229 ^ 640237313);
			tmp += StringTable.Get(-363050090 ^ -363158846) + right.ToString() + StringTable.Get(unchecked(-(-933086833)) ^ 932917085);
			tmp += StringTable.Get(277066677 >> 3 ^ 35037028);
			return tmp;
        }
        
        /// <summary>
        /// The indent value is written into two separate fragments. Unlike the other builders, the
        /// bold and italic flags come after the numeric value here, not straight after the size.
        /// </summary>
        public static string BuildIndexedFontSpec(System.Drawing.Font font,int indent)
        {
            string tmp = StringTable.Get(unchecked(-192682082 - 766001781) ^ -958575239) + font.FontFamily.Name;
            tmp += StringTable.Get(1773622565 >> 2 ^ 443232875) + font.Size.ToString();
            tmp += StringTable.Get(395092110 ^ 394938872) + indent.ToString();
            tmp += StringTable.Get(163021555 ^ -1019081884 ^ -890019751) + indent.ToString() + StringTable.Get(-392436591 ^ -366975788 ^ 45967721);
            if (font.Bold) tmp += StringTable.Get(~2106604724 ^ -2107036681);
            if (font.Italic) tmp += StringTable.Get(1229522538 ^ 1229975180);
            tmp += StringTable.Get(unchecked(-(-1273873880)) ^ 1273703626);
            return tmp;
        }
        
        /// <summary>
        /// Returns null for null or whitespace-only input. Otherwise the text before the first
        /// separator found past index 0 becomes the family name, and the rest supplies the size
        /// and, after a marker string, a list of style names. For example, "Arial;12" gives the
        /// family "Arial" and the size text "12", with the style left at Regular. Parse failures
        /// throw exceptions rather than returning null.
        /// </summary>
        public static System.Drawing.Font ParseFontSpec(string s)
        {
			// The invariant culture is used both for one of the separator candidates and for
			// converting the size text, so a size such as "8.25" parses the same way on every
			// system.
			System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;

            if (null == s) return null;
            s = s.Trim();
            if (s.Length==0) return null;
            // Separator candidates are tried in this order: U+061B, ';', the first character of
            // the invariant culture's list separator, then ','.
            char[] splitter = new char[] 
            { 
                '\x061b',
                ';', 
                ci.TextInfo.ListSeparator[0], 
				',' };
			char fs = splitter[0];
			string fn = s;
			string fu = null;
			// Defaults that apply when the text holds no usable size or style part: 8.25, Regular
			// and Point.
			float fc = 8.25f;
			System.Drawing.FontStyle fst = System.Drawing.FontStyle.Regular;
            System.Drawing.GraphicsUnit gu = System.Drawing.GraphicsUnit.Point;

			int i = -1;

			// Stops at the first candidate that occurs after index 0, and fs keeps that character
			// for splitting the style list later. If no candidate qualifies, i holds the result of
			// the last search, which is -1 or 0, and fs is ','.
			foreach (char ts in splitter) 
			{
				i = s.IndexOf (ts);
				fs = ts;
				if (i > 0) break;
			}
			// When i <= 0, the whole trimmed string becomes the family name. For example, "Tahoma"
			// gives Tahoma at 8.25pt Regular. A separator at index 0 does not count as a split
			// point.
			if (i > 0) 
			{
				fn = s.Substring (0, i);
				// A separator that is the last character leaves the default size and style in
				// place.
				if (i < s.Length - 1) 
				{
					// The marker is searched for across the whole string, not only after the
					// separator. When it is found, the text from the marker onward is the style
					// part, and that part must begin with a second table string or a plain
					// Exception is thrown.
					int unitindex = s.IndexOf (StringTable.Get(-871756049 ^ -871569633));
					string sizeText;
					if (unitindex!=-1) 
					{
						fu = s.Substring (unitindex, s.Length-unitindex);
						if (!fu.StartsWith (StringTable.Get(unchecked(-154394285 + -2071916921) ^ 2068563498))) 
                            throw new System.Exception();
                        // With a marker present, the size text is what lies between the separator
                        // and the marker. Without one, it is everything after the separator.
                        sizeText = s.Substring (i+1, unitindex-i-1);
					} 
					else 
					{
						sizeText = s.Substring (i+1, s.Length-i-1);
					}
					string ttl = null;
					string tst = null;
					// Get style info
					sizeText = sizeText.Trim();
					// The trimmed size text is split at its first letter. Leading non-letters
					// become ttl and the rest becomes tst, and both are trimmed of fs and spaces.
					// For example, "12pt" gives "12" and "pt", while "Bold" gives ttl null, so the
					// size stays at 8.25.
					int fromindex = sizeText.Length;	
					if (fromindex > 0) 
					{
						int foreIndex=0;
						for (; foreIndex < fromindex && !char.IsLetter(sizeText[foreIndex]); foreIndex++)
						{
						}
						char[] tempCharArr = new char[]{fs,' '};

						if (foreIndex > 0) 
						{
							ttl = sizeText.Substring(0, foreIndex).Trim(tempCharArr);
						}

						if (foreIndex < fromindex) 
						{
							tst = sizeText.Substring(foreIndex).TrimEnd(tempCharArr);
						}
					}
					// A table string inside the number text is replaced with another table string
					// before conversion.
					if (ttl!=null) 
                        ttl = ttl.Replace(StringTable.Get(-1766757053 ^ -1766355413), StringTable.Get(unchecked(-(-1747518817)) ^ 1747466141));
					string[] sizeParts = new string[]{ttl,tst};
					if (sizeParts[0]!=null) 
					{
						try { 
							// ttl is converted with the float TypeConverter under the invariant
							// culture. Any failure is replaced by a bare System.Exception, so the
							// converter's own message and exception type are not passed on. tst
							// takes no part in the size or the unit.
							fc = (float)System.ComponentModel.TypeDescriptor.GetConverter(typeof(float)).ConvertFromString(null, ci, sizeParts[0]); 
						}
						catch 
						{ 
							throw new System.Exception(); 
						}
					}

					// Get Style
					if (fu!=null) 
					{
						// The style list is taken from after the first occurrence of a table
						// string in fu. It is then split on the same separator fs that divided the
						// name from the size.
						int equalsindex = fu.IndexOf(StringTable.Get(1172413239 << 4 ^ 1578668954));
						string fntStyleArray = fu.Substring(equalsindex + 1, fu.Length - StringTable.Get(1968484799 ^ 1968330831).Length);
						char[] splitter2 = new char[] 
                        { 
                            fs 
                        };
                        string[] tokens = fntStyleArray.Split(splitter2);		
						for (int ii = 0; ii < tokens.Length; ii++) 
						{
							string strToken = tokens[ii].Trim();
                            try 
							{
								// Each trimmed token is parsed case-insensitively as a FontStyle
								// name or number and OR'ed into fst, so "bold" followed by
								// "Italic" gives Bold|Italic. An empty token makes Enum.Parse
								// throw ArgumentException, which the catch below turns into a
								// plain Exception.
								fst |= (System.Drawing.FontStyle)System.Enum.Parse (typeof(System.Drawing.FontStyle), 
								strToken, 
								true);
							}
							catch (System.Exception e) 
							{
								// InvalidEnumArgumentException is rethrown unchanged. Every other
								// parse error becomes a plain System.Exception.
								if (e is System.ComponentModel.InvalidEnumArgumentException) 
								{
									throw;
								} 
								else 
								{
									throw new System.Exception();
								}
							}
                            // Regular is 0, so the mask is just the four flag bits Bold, Italic,
                            // Strikeout and Underline combined.
                            System.Drawing.FontStyle fnt_valid_style = 
                            System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | 
                            System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Strikeout | 
                            System.Drawing.FontStyle.Underline;
							// Rejects any bit outside those flags. For example, the numeric token
							// "32" passes Enum.Parse but fails here with
							// InvalidEnumArgumentException. The check runs after each token, so it
							// fails on the first token that adds an unknown bit.
							if ((fst | fnt_valid_style) != fnt_valid_style) 
							{
								throw new System.ComponentModel.InvalidEnumArgumentException(StringTable.Get(-2104235328 >> 4 ^ -131083092), (int)fst, typeof(System.Drawing.FontStyle));
							}
                        }
                    }
                }
            }	
            // The unit is always Point, whatever follows the marker. fn is not trimmed, so a space
            // before the separator, as in "Arial ;12", stays in the family name.
            return new System.Drawing.Font(fn, fc, fst, gu);
        }
		// 标题
        public static string BuildPrintStyles(bool IsA4,out System.Drawing.Font[] FontSizeTitle,out string printsize)
        {
			// A reference to the shared display settings; every later read in this method sees
			// their current values.
			ValdaLor.Code.DisplayInfo DisplayData = ValdaLor.Code.Utils.DisplayData;
			// Fonts 0–4 are used for A4 and fonts 5–9 for any other paper, so DisplayData.Fonts
			// needs at least ten entries. The caller receives the chosen array through
			// FontSizeTitle.
			FontSizeTitle = new System.Drawing.Font[5];			
			FontSizeTitle[0] = DisplayData.Fonts[0];
			FontSizeTitle[1] = DisplayData.Fonts[1];
			FontSizeTitle[2] = DisplayData.Fonts[2];
			FontSizeTitle[3] = DisplayData.Fonts[3];
			FontSizeTitle[4] = DisplayData.Fonts[4];
			
			// The page-size string starts with the A4 value and is swapped in the non-A4 branch;
			// callers receive it through the out parameter.
			printsize = StringTable.Get(44862522 << 1 ^ 89724118);

			if(!IsA4)
			{
				FontSizeTitle[0] = DisplayData.Fonts[5];
				FontSizeTitle[1] = DisplayData.Fonts[6];
				FontSizeTitle[2] = DisplayData.Fonts[7];
				FontSizeTitle[3] = DisplayData.Fonts[8];
				FontSizeTitle[4] = DisplayData.Fonts[9];
				
				printsize = StringTable.Get(911659209 ^ 911662095);
			}
			// Builds a block of fixed fragments with colours from DisplayData substituted between
			// them. BackColorHeader, BackColorTitle and BackColorOdd each appear in more than one
			// place, so changing one colour setting affects several parts of the output.
			StringBuilder S = new StringBuilder();
			S.Append(StringTable.Get(-472903485 ^ -472868853));	
			S.Append(StringTable.Get(-1896090426 ^ -1896121018));	
			S.Append(StringTable.Get(-365860379 ^ -365830031) + DisplayData.BackColorEven + StringTable.Get(-540949621 ^ -1472692610 ^ 2012820497));
            S.Append(StringTable.Get(1260428564 ^ 1260393722) + DisplayData.BackColorOdd + StringTable.Get(-1261385044 ^ -1261419704));
            S.Append(StringTable.Get(-76417459 << 1 ^ -152762732) + DisplayData.Line + StringTable.Get(-906430607 ^ -906461547));
            S.Append(StringTable.Get(285471346 ^ -136837315 ^ -421670923));
            S.Append(StringTable.Get(-1321616687 >> 6 ^ -20783645));
            S.Append(StringTable.Get(-1212474803 ^ -1212288817));			
            S.Append(StringTable.Get(911659209 ^ 911623933));
            S.Append(StringTable.Get(-1766757053 ^ -1766725711) + DisplayData.BackColorHeader + StringTable.Get(unchecked(-(-1147376325)) ^ 1147345291));
			S.Append(StringTable.Get(1172413239 << 4 ^ 1579126596) + DisplayData.BackColorHeader + StringTable.Get(-332745017 ^ -332776055));
            S.Append(StringTable.Get(-1395013960 ^ -1395044894) + DisplayData.BackColorTitle + StringTable.Get(-1760056398 ^ -839861925 ^ 1525127591));
            S.Append(StringTable.Get(-309948296 ^ -310334220) + DisplayData.BackColorTitle + StringTable.Get(2084706296 << 5 ^ -2008910770));
            S.Append(StringTable.Get(770240429 >> 1 ^ 385147110));
			S.Append(StringTable.Get(unchecked(304497087 - 1237365637) ^ -932990214) + DisplayData.BackColorHeader + StringTable.Get(319909409 ^ 319939951));
			S.Append(StringTable.Get(unchecked(-(1642784893)) ^ -1642910857) + DisplayData.BackColorTitle + StringTable.Get(1968484799 ^ 1968454385));
			S.Append(StringTable.Get(277066677 >> 3 ^ 35015482) + DisplayData.BackColorOdd + StringTable.Get(unchecked(-(-1147376325)) ^ 1147345291));
			S.Append(StringTable.Get(1968484799 ^ 1968454153));
			S.Append(StringTable.Get(-1808135220 << 5 ^ -2025720434));
			
			return S.ToString();			
        }
        /// <summary>
        /// Uses fonts 10–14 whatever the paper, a single fixed page-size string, and only the
        /// DisplayData.Line colour. DisplayData.Fonts therefore needs at least fifteen entries.
        /// </summary>
        public static string BuildAlternateStyles(out System.Drawing.Font[] FontSizeTitle,out string printsize)
        {
			ValdaLor.Code.DisplayInfo DisplayData = ValdaLor.Code.Utils.DisplayData;
			FontSizeTitle = new System.Drawing.Font[5];			
			FontSizeTitle[0] = DisplayData.Fonts[10];
			FontSizeTitle[1] = DisplayData.Fonts[11];
			FontSizeTitle[2] = DisplayData.Fonts[12];
			FontSizeTitle[3] = DisplayData.Fonts[13];
			FontSizeTitle[4] = DisplayData.Fonts[14];
			
			printsize = StringTable.Get(1260428564 ^ 1260425654);

			// Apart from Line, every appended piece is a fixed fragment, so the output depends on
			// DisplayData only through that colour.
			StringBuilder S = new StringBuilder();
			S.Append(StringTable.Get(-577797690 ^ -577828594));	
			S.Append(StringTable.Get(-189865601 ^ 1737161919 ^ -1826319296));
            S.Append(StringTable.Get(~-524524245 ^ 524644764) + DisplayData.Line + StringTable.Get(~2106604724 ^ -2106635601));
			S.Append(StringTable.Get(unchecked(304497087 - 1237365637) ^ -932898802));
			S.Append(StringTable.Get(-1297750702 ^ -1297779906));
			S.Append(StringTable.Get(1277154352 >> 4 ^ 79784939));
			S.Append(StringTable.Get(-697819570 ^ -697792338));
			S.Append(StringTable.Get(1355982011 ^ 1355953063));
			S.Append(StringTable.Get(-189865601 ^ 1737161919 ^ -1826321680));
			S.Append(StringTable.Get(79914947 ^ 79948917));
            S.Append(StringTable.Get(-1395013960 ^ -1395045706));

			return S.ToString();			
        }
		// 订单打印标题
		public static string BuildReceiptHeader(bool IsA4,out System.Drawing.Font[] FontSizeTitle,out string printsize)
		{
            // Picks fonts by paper type as BuildPrintStyles does, then writes the same colour
            // block followed by a title area containing AppSetup.ProductCode, the logo block and
            // an optional date line.
            ValdaLor.Code.DisplayInfo DisplayData = ValdaLor.Code.Utils.DisplayData;
            FontSizeTitle = new System.Drawing.Font[5];
            FontSizeTitle[0] = DisplayData.Fonts[0];
            FontSizeTitle[1] = DisplayData.Fonts[1];
            FontSizeTitle[2] = DisplayData.Fonts[2];
            FontSizeTitle[3] = DisplayData.Fonts[3];
            FontSizeTitle[4] = DisplayData.Fonts[4];

            // nameSize, printsize, LogoFont and titleUp start with their A4 values and are all
            // swapped together in the non-A4 branch. LogoFont comes from DisplayData.LogoSizeA4 or
            // LogoSizeA5.
            string nameSize = StringTable.Get(unchecked(-(787209940)) ^ -787206678);
            printsize = StringTable.Get(-717941798 << 4 ^ 1397829890);
            string LogoFont = DisplayData.LogoSizeA4;
            string titleUp = StringTable.Get(-1397323763 ^ -1397358477);

            if (!IsA4)
            {
                FontSizeTitle[0] = DisplayData.Fonts[5];
                FontSizeTitle[1] = DisplayData.Fonts[6];
                FontSizeTitle[2] = DisplayData.Fonts[7];
                FontSizeTitle[3] = DisplayData.Fonts[8];
                FontSizeTitle[4] = DisplayData.Fonts[9];
                nameSize = StringTable.Get(unchecked(170435202 + -2066044047) ^ -1895612117);
                printsize = StringTable.Get(~1207319258 ^ -1207318045);
                LogoFont = DisplayData.LogoSizeA5;
                titleUp = StringTable.Get(unchecked(-(899298436)) ^ -899309464);
            }
            // The logo block is built after the paper switch, so it uses the paper-specific fonts
            // and logo size. BuildLogoBlock reads fonts[0] to fonts[2] of this array.
            string logoBlock = BuildLogoBlock(FontSizeTitle, LogoFont);

            StringBuilder S = new StringBuilder();
            S.Append(StringTable.Get(-1896090426 ^ -1896121330));
            S.Append(StringTable.Get(-767477149 >> 5 ^ -23953325));
            S.Append(StringTable.Get(-1163165285 ^ -1163196401) + DisplayData.BackColorEven + StringTable.Get(-603585168 ^ -603550572));
            S.Append(StringTable.Get(~-1436913513 ^ 1436878470) + DisplayData.BackColorOdd + StringTable.Get(-1661520015 ^ -1661485419));
            S.Append(StringTable.Get(-1220113096 ^ -1220147452) + DisplayData.Line + StringTable.Get(unchecked(-808845632 - -1962466648) ^ 1153586684));
            S.Append(StringTable.Get(1083255038 ^ 1083642436));
            S.Append(StringTable.Get(unchecked(-(899298436)) ^ -899420044));
            S.Append(StringTable.Get(-1395013960 ^ -1394606610));
            S.Append(StringTable.Get(unchecked(781496976 + -2110204653) ^ -1328737897));
            S.Append(StringTable.Get(-767477149 >> 5 ^ -23952607) + DisplayData.BackColorHeader + StringTable.Get(unchecked(-(-1894189281)) ^ 1894220719));
            S.Append(StringTable.Get(~-1769177906 ^ 1769324293) + DisplayData.BackColorHeader + StringTable.Get(~925915263 ^ -925946674));
            S.Append(StringTable.Get(unchecked(-634081957 + -665340583) ^ -1299387922) + DisplayData.BackColorTitle + StringTable.Get(~-1631513540 ^ 1631477901));
            S.Append(StringTable.Get(unchecked(-(899298436)) ^ -899418128) + DisplayData.BackColorTitle + StringTable.Get(unchecked(-(-1894189281)) ^ 1894220719));
            S.Append(StringTable.Get(-1138866300 ^ -1138831180));
            S.Append(StringTable.Get(1260428564 ^ 1260822996) + DisplayData.BackColorHeader + StringTable.Get(unchecked(-1055994074 + -1636194831) ^ 1602813529));
            S.Append(StringTable.Get(unchecked(-(1642784893)) ^ -1642910857) + DisplayData.BackColorTitle + StringTable.Get(1568055537 ^ 1568025535));
            S.Append(StringTable.Get(unchecked(-1055994074 + -1636194831) ^ 1603160155) + DisplayData.BackColorOdd + StringTable.Get(386405334 ^ -2116977564 ^ -1764104964));
            S.Append(StringTable.Get(79914947 ^ 79948917));
            // When PrintDateColor is 1, a different fragment is used for the date area; any other
            // value keeps the default one.
            string realPrintDateFlag = StringTable.Get(1945853946 ^ 1945883696);
            
            if (DisplayData.PrintDateColor == 1)
                realPrintDateFlag = StringTable.Get(-737743945 ^ -737779621);

            S.Append(StringTable.Get(-189865601 ^ 1737161919 ^ -1826319922));
            S.Append(StringTable.Get(~-449337611 ^ 449369502));
            // titleUp and nameSize are placed into the fragments around AppSetup.ProductCode.
            // ProductCode is inserted without TextHelper.Encode.
            S.Append(StringTable.Get(-1324365007 ^ -1324398991) + titleUp + StringTable.Get(163021555 ^ -1019081884 ^ -889912115) + nameSize + StringTable.Get(unchecked(-(-1273873880)) ^ 1273842682) + AppSetup.ProductCode + StringTable.Get(-1277654283 << 4 ^ 1032331550));
            S.Append(StringTable.Get(~2106604724 ^ -2106634803) + logoBlock + StringTable.Get(~-1853857403 ^ 1853821084));
            S.Append(StringTable.Get(-2019789151 >> 3 ^ -252509292) + titleUp + StringTable.Get(652076519 ^ 652044477) + nameSize + StringTable.Get(1739911321 ^ 1739882093) + realPrintDateFlag + StringTable.Get(640669229 ^ 640637229));
            // The date line is written only when PrintDate is 2. It holds today's date formatted
            // by TextHelper.FormatDate and the current time formatted with a table format string,
            // both encoded. DateTime.Today and DateTime.Now are read separately.
            if (DisplayData.PrintDate == 2)
            {
                S.Append(StringTable.Get(386405334 ^ -2116977564 ^ -1764106054) + TextHelper.Encode(TextHelper.FormatDate(DateTime.Today)) + StringTable.Get(unchecked(-1531564421 + -1129633569) ^ 1633802358) + TextHelper.Encode(DateTime.Now.ToString(StringTable.Get(unchecked(-1055994074 + -1636194831) ^ 1602812459))));
            }
            S.Append(StringTable.Get(-309948296 ^ -309977442));
            S.Append(StringTable.Get(unchecked(-1759657560 - 1670750291) ^ 864595487));
			return S.ToString();			
		}

        /// <summary>
        /// Same layout as BuildReceiptHeader, except that AppSetup.CompanyName goes where
        /// that header puts ProductCode.
        /// </summary>
        public static string BuildHostHeader(bool IsA4, out System.Drawing.Font[] FontSizeTitle, out string printsize)
        {
            ValdaLor.Code.DisplayInfo DisplayData = ValdaLor.Code.Utils.DisplayData;
            FontSizeTitle = new System.Drawing.Font[5];
            FontSizeTitle[0] = DisplayData.Fonts[0];
            FontSizeTitle[1] = DisplayData.Fonts[1];
            FontSizeTitle[2] = DisplayData.Fonts[2];
            FontSizeTitle[3] = DisplayData.Fonts[3];
            FontSizeTitle[4] = DisplayData.Fonts[4];

            // Same paired defaults and non-A4 swap as in BuildReceiptHeader, using the same
            // DisplayData logo sizes.
            string nameSize = StringTable.Get(1568055537 ^ 1568058423);
            printsize = StringTable.Get(-1277654283 << 4 ^ 1032365042);
            string LogoFont = DisplayData.LogoSizeA4;
            string titleUp = StringTable.Get(-1760056398 ^ -839861925 ^ 1525127831);

            if (!IsA4)
            {
                FontSizeTitle[0] = DisplayData.Fonts[5];
                FontSizeTitle[1] = DisplayData.Fonts[6];
                FontSizeTitle[2] = DisplayData.Fonts[7];
                FontSizeTitle[3] = DisplayData.Fonts[8];
                FontSizeTitle[4] = DisplayData.Fonts[9];
                nameSize = StringTable.Get(1945853946 ^ 1945850658);
                printsize = StringTable.Get(-105196201 ^ -105195119);
                LogoFont = DisplayData.LogoSizeA5;
                titleUp = StringTable.Get(unchecked(1176701773 - -1108060307) ^ -2010195724);
            }
            string logoBlock = BuildLogoBlock(FontSizeTitle, LogoFont);

            StringBuilder S = new StringBuilder();
            S.Append(StringTable.Get(1879816073 ^ 1879785281));
            S.Append(StringTable.Get(-365860379 ^ -365830043));
            S.Append(StringTable.Get(unchecked(-(-806525703)) ^ 806490771) + DisplayData.BackColorEven + StringTable.Get(unchecked(-(-1273873880)) ^ 1273842748));
            S.Append(StringTable.Get(unchecked(-(-654574378)) ^ 654609092) + DisplayData.BackColorOdd + StringTable.Get(1968484799 ^ 1968453723));
            S.Append(StringTable.Get(640669229 ^ 640637969) + DisplayData.Line + StringTable.Get(unchecked(-1759657560 - 1670750291) ^ 864594097));
            S.Append(StringTable.Get(unchecked(-(899298436)) ^ -899419706));
            S.Append(StringTable.Get(-1256271673 >> 2 ^ -314470599));
            S.Append(StringTable.Get(unchecked(-(-1273873880)) ^ 1273757326));
            S.Append(StringTable.Get(277066677 >> 3 ^ 34660418));
            S.Append(StringTable.Get(1260428564 ^ 1260394470) + DisplayData.BackColorHeader + StringTable.Get(448006915 ^ 448036941));
            S.Append(StringTable.Get(1074139465 ^ 1073753469) + DisplayData.BackColorHeader + StringTable.Get(-2104235328 >> 4 ^ -131484190));
            S.Append(StringTable.Get(-365860379 ^ -365829441) + DisplayData.BackColorTitle + StringTable.Get(-183595973 ^ -183629963));
            S.Append(StringTable.Get(1883675433 ^ 1883285413) + DisplayData.BackColorTitle + StringTable.Get(44862522 << 1 ^ 89756474));
            S.Append(StringTable.Get(285471346 ^ -136837315 ^ -421830017));
            S.Append(StringTable.Get(1883675433 ^ 1883285481) + DisplayData.BackColorHeader + StringTable.Get(1568055537 ^ 1568025535));
            S.Append(StringTable.Get(unchecked(-(-806525703)) ^ 806660083) + DisplayData.BackColorTitle + StringTable.Get(-1521297160 ^ -1521331274));
            S.Append(StringTable.Get(950811927 ^ 950665307) + DisplayData.BackColorOdd + StringTable.Get(1594171296 >> 6 ^ 24944432));
            S.Append(StringTable.Get(-332745017 ^ -332776079));

            // As in BuildReceiptHeader, PrintDateColor 1 picks the alternative date-area fragment.
            string realPrintDateFlag = StringTable.Get(773432701 ^ 773402295);

            if (DisplayData.PrintDateColor == 1)
                realPrintDateFlag = StringTable.Get(-816104538 ^ -816074678);

            S.Append(StringTable.Get(~2106604724 ^ -2106634427));
            S.Append(StringTable.Get(-1856949693 ^ -1856513543));
            // AppSetup.CompanyName is inserted without TextHelper.Encode, the same way the receipt
            // header inserts ProductCode.
            S.Append(StringTable.Get(1594171296 >> 6 ^ 24942910) + titleUp + StringTable.Get(867970829 >> 3 ^ 108464315) + nameSize + StringTable.Get(-1381922683 >> 4 ^ -86337878) + AppSetup.CompanyName + StringTable.Get(-1934633570 >> 3 ^ -241863427));
            S.Append(StringTable.Get(79914947 ^ 79948101) + logoBlock + StringTable.Get(-1766757053 ^ -1766726747));
            S.Append(StringTable.Get(-540949621 ^ -1472692610 ^ 2012819637) + titleUp + StringTable.Get(-332887298 ^ -332920924) + nameSize + StringTable.Get(unchecked(538344395 + 1059820068) ^ 1598194459) + realPrintDateFlag + StringTable.Get(277066677 >> 3 ^ 34666870));
            // The date line appears only when PrintDate is 2, built from the date and time the
            // same way as in BuildReceiptHeader.
            if (DisplayData.PrintDate == 2)
            {
                S.Append(StringTable.Get(-871756049 ^ -871570807) + TextHelper.Encode(TextHelper.FormatDate(DateTime.Today)) + StringTable.Get(277066677 >> 3 ^ 34666842) + TextHelper.Encode(DateTime.Now.ToString(StringTable.Get(1739911321 ^ 1739882405))));
            }
            S.Append(StringTable.Get(-1760056398 ^ -839861925 ^ 1525128207));
            S.Append(StringTable.Get(-392436591 ^ -366975788 ^ 45813519));
            return S.ToString();
        }

        public static string BuildFullHeader(bool IsA4
			, out System.Drawing.Font[] FontSizeTitle
			, out string printsize
			, string TableName
			, string OrderCode
			, string CashierName
			, string SalesmanName)
        {
			// Builds the receipt header layout with two differences. The logo block is the compact
			// one without telephone or address, and the date area is followed by optional order
			// details instead of a date.
			ValdaLor.Code.DisplayInfo DisplayData = ValdaLor.Code.Utils.DisplayData;
			FontSizeTitle = new System.Drawing.Font[5];			
			FontSizeTitle[0] = DisplayData.Fonts[0];
			FontSizeTitle[1] = DisplayData.Fonts[1];
			FontSizeTitle[2] = DisplayData.Fonts[2];
			FontSizeTitle[3] = DisplayData.Fonts[3];
			FontSizeTitle[4] = DisplayData.Fonts[4];
			
			// Along with the other paired values, the date-area fragment here is chosen by paper
			// type rather than by PrintDateColor.
			string nameSize = StringTable.Get(unchecked(-132871635 + -304813761) ^ -437682262);
			printsize = StringTable.Get(2046476365 ^ 2046479599);
			string dateFlag = StringTable.Get(-737743945 ^ -737769511);
			string LogoFont = DisplayData.LogoSizeA4;
			string titleUp = StringTable.Get(-183595973 ^ -183630779);

			if(!IsA4)
			{
				FontSizeTitle[0] = DisplayData.Fonts[5];
				FontSizeTitle[1] = DisplayData.Fonts[6];
				FontSizeTitle[2] = DisplayData.Fonts[7];
				FontSizeTitle[3] = DisplayData.Fonts[8];
				FontSizeTitle[4] = DisplayData.Fonts[9];
				nameSize = StringTable.Get(-992646351 ^ -992647191);
				printsize = StringTable.Get(-992646351 ^ -992647177);
				dateFlag = StringTable.Get(-908023911 >> 5 ^ -28374648);
				LogoFont = DisplayData.LogoSizeA5;
				titleUp = StringTable.Get(1945853946 ^ 1945842926);
			}

            // BuildCompactLogoBlock reads only fonts[0] and writes the name and logo image, so
            // telephone and address never appear in this header.
            string logoBlock = BuildCompactLogoBlock(FontSizeTitle, LogoFont);

			StringBuilder S = new StringBuilder();
			S.Append(StringTable.Get(-1138866300 ^ -1138831540));	
			S.Append(StringTable.Get(unchecked(-(-933086833)) ^ 933056497));	
            S.Append(StringTable.Get(769552409 ^ 769587597) + DisplayData.BackColorEven + StringTable.Get(-258997302 ^ -258962898));
			S.Append(StringTable.Get(163021555 ^ -1019081884 ^ -889913223) + DisplayData.BackColorOdd + StringTable.Get(-737743945 ^ -737779117));
			S.Append(StringTable.Get(1472492735 ^ 1472528003) + DisplayData.Line + StringTable.Get(-1321616687 >> 6 ^ -20680945));
			S.Append(StringTable.Get(-1661520015 ^ -1661923893));
			S.Append(StringTable.Get(-1766757053 ^ -1766369717));
			S.Append(StringTable.Get(unchecked(-132871635 + -304813761) ^ -437303238));
			S.Append(StringTable.Get(-1256271673 >> 2 ^ -314105339));
            S.Append(StringTable.Get(-2019789151 >> 3 ^ -252509146) + DisplayData.BackColorHeader + StringTable.Get(unchecked(-(1302292760)) ^ -1302323802));
			S.Append(StringTable.Get(285471346 ^ -136837315 ^ -421672581) + DisplayData.BackColorHeader + StringTable.Get(1229522538 ^ 1229557028));
			S.Append(StringTable.Get(-2104235328 >> 4 ^ -131484170) + DisplayData.BackColorTitle + StringTable.Get(~1207319258 ^ -1207349653));
            S.Append(StringTable.Get(-1212474803 ^ -1212340543) + DisplayData.BackColorTitle + StringTable.Get(unchecked(-(1642784893)) ^ -1642750771));
			S.Append(StringTable.Get(-697819570 ^ -697792130));
            S.Append(StringTable.Get(2046476365 ^ 2046622861) + DisplayData.BackColorHeader + StringTable.Get(-906430607 ^ -906462145));
			S.Append(StringTable.Get(unchecked(304497087 - 1237365637) ^ -932990258) + DisplayData.BackColorTitle + StringTable.Get(~2106604724 ^ -2106636283));
			S.Append(StringTable.Get(-1277654283 << 4 ^ 1032753692) + DisplayData.BackColorOdd + StringTable.Get(-1869291788 << 3 ^ -2069463826));
			S.Append(StringTable.Get(unchecked(-(-806525703)) ^ 806490289));
            S.Append(StringTable.Get(unchecked(-(-1147376325)) ^ 1147346635));
            S.Append(StringTable.Get(unchecked(-2046101138 + -1502839636) ^ 746060430));
            // AppSetup.ProductCode goes between the title fragments without encoding.
            S.Append(StringTable.Get(unchecked(-(-806525703)) ^ 806491719) + titleUp + StringTable.Get(unchecked(-1531564421 + -1129633569) ^ 1633802752) + nameSize + StringTable.Get(319909409 ^ 319938563) + AppSetup.ProductCode + StringTable.Get(unchecked(170435202 + -2066044047) ^ -1895578691));
			S.Append(StringTable.Get(-816104538 ^ -816073440) + logoBlock + StringTable.Get(-737743945 ^ -737778351));
			S.Append(StringTable.Get(-1856949693 ^ -1856913661) + titleUp + StringTable.Get(-1661520015 ^ -1661486549) + dateFlag + StringTable.Get(unchecked(-(1642784893)) ^ -1642754687));

			// When FactorNumber is 2, the table name and the order code are written, both encoded,
			// with a separator fragment between them and a closing fragment after them.
			if (DisplayData.FactorNumber == 2) 
			{
				S.Append (TextHelper.Encode(TableName) + StringTable.Get(1101397553 ^ 1853211714 ^ 802608895) + TextHelper.Encode(OrderCode) + StringTable.Get(-472903485 ^ -472866833));
			} 
			// When FactorDate is 2, the cashier and salesman names are written, both encoded and
			// joined by a separator fragment. The two blocks are independent, so either, both or
			// neither can appear.
			if (DisplayData.FactorDate == 2) 
			{
				S.Append (TextHelper.Encode(CashierName) + StringTable.Get(-1261385044 ^ -1261033952) + TextHelper.Encode(SalesmanName));
			}

            S.Append(StringTable.Get(-1277654283 << 4 ^ 1032331702));
            S.Append(StringTable.Get(-992646351 ^ -992615301));
			return S.ToString();			
        }

		/// <summary>
		/// Returns an empty string when ConfigStore.Settings.HideFooter is set. Otherwise the
		/// argument is inserted into the first fragment, followed by fragments carrying
		/// AppSetup.ExecutableDirectory and AppSetup.ProductName. BuildTableDocument passes its
		/// printsize value as the argument.
		/// </summary>
		public static string BuildPrinterFooter(string today)
		{
			StringBuilder S = new StringBuilder();
			
			if (!ConfigStore.Settings.HideFooter)
			{
				S.Append(StringTable.Get(448006915 ^ 447916345) + today + StringTable.Get(-332887298 ^ -332503446));
				S.Append(StringTable.Get(-2026573012 ^ -2026758166));
				S.Append(StringTable.Get(392755313 ^ -2033701042 ^ -1851377113) + AppSetup.ExecutableDirectory + StringTable.Get(867970829 >> 3 ^ 108078727));
				S.Append(StringTable.Get(-332745017 ^ -332637253) + AppSetup.ProductName + StringTable.Get(-1661520015 ^ -1661889737));
				S.Append(StringTable.Get(-1297750702 ^ -1297779336));
				S.Append(StringTable.Get(~-1436913513 ^ 1436771246));
				S.Append(StringTable.Get(-697819570 ^ -697386442));
				S.Append(StringTable.Get(547775252 ^ 547812158));
				S.Append(StringTable.Get(1739911321 ^ 1739874525));
			}
			
			return S.ToString();			
		}

        public static string BuildFishHeader(out System.Drawing.Font[] FontSizeTitle, out string printsize)
        {
            // Uses fonts 10–14 with no paper switch, so DisplayData.Fonts needs at least fifteen
            // entries.
            ValdaLor.Code.DisplayInfo DisplayData = ValdaLor.Code.Utils.DisplayData;
            FontSizeTitle = new System.Drawing.Font[5];
            FontSizeTitle[0] = DisplayData.Fonts[10];
            FontSizeTitle[1] = DisplayData.Fonts[11];
            FontSizeTitle[2] = DisplayData.Fonts[12];
            FontSizeTitle[3] = DisplayData.Fonts[13];
            FontSizeTitle[4] = DisplayData.Fonts[14];

            printsize = StringTable.Get(867970829 >> 3 ^ 108497219);
            // LogoSizeFish sizes the logo. The full BuildLogoBlock is used, so telephone and
            // address lines appear here whenever Tel or Address is 2.
            string LogoFont = DisplayData.LogoSizeFish;
            string logoBlock = BuildLogoBlock(FontSizeTitle, LogoFont);

            // Only the Line colour comes from DisplayData; this header writes no product name,
            // company name or date.
            StringBuilder S = new StringBuilder();
            S.Append(StringTable.Get(-697819570 ^ -697788794));
            S.Append(StringTable.Get(unchecked(-1694464859 + 737945925) ^ -956554134));
            S.Append(StringTable.Get(unchecked(-(1642784893)) ^ -1642757413) + DisplayData.Line + StringTable.Get(-894367810 ^ -1596513674 ^ 1785113644));
            S.Append(StringTable.Get(unchecked(-(-933086833)) ^ 933056581));
            S.Append(StringTable.Get(-894367810 ^ -1596513674 ^ 1785115556));
            S.Append(StringTable.Get(-365860379 ^ -365822131));
            S.Append(StringTable.Get(unchecked(781496976 + -2110204653) ^ -1328737981));
            S.Append(StringTable.Get(-183595973 ^ -183624921));
            S.Append(StringTable.Get(unchecked(-808845632 - -1962466648) ^ 1153583912));
            S.Append(StringTable.Get(448006915 ^ 448037045));
            S.Append(StringTable.Get(-1869291788 << 3 ^ -2069464146));
            S.Append(StringTable.Get(-540949621 ^ -1472692610 ^ 2012818861));
            S.Append(StringTable.Get(395092110 ^ 395062792) + logoBlock + StringTable.Get(unchecked(1176701773 - -1108060307) ^ -2010235642));
            S.Append(StringTable.Get(unchecked(-(787209940)) ^ -787173786));
            return S.ToString();
        }

		// 订单
        public static string BuildTable(string tablename,System.Collections.Generic.List<string> cols,System.Collections.Generic.List<string[]> rows,string[] cal
			,bool IsA4)
		{
			// Shortest entry point: no top row, left summary or under row.
			return BuildTableWithHeaders(tablename,cols,rows,cal,IsA4,null);
		}

        public static string BuildTableWithHeaders(string tablename, System.Collections.Generic.List<string> cols, System.Collections.Generic.List<string[]> rows, string[] cal
			,bool IsA4,string[] top)
		{
			// Passes null for leftCal and under, so only the rows given here are written.
			return BuildTableDocument (tablename, cols, rows, cal, IsA4, top, null, null);
		}

        public static string BuildTableDocument(string tablename, System.Collections.Generic.List<string> cols, System.Collections.Generic.List<string[]> rows, string[] cal
			,bool IsA4, string[] top, string[] leftCal, string[] under)
		{
			// Builds a whole document in this order: receipt header, title row, column headers,
			// optional top row, data rows, the cal, leftCal and under summary rows, the signature
			// block, optional telephone and address, and then the footer.
			ValdaLor.Code.DisplayInfo DisplayData = ValdaLor.Code.Utils.DisplayData;
			
			string printsize ;
            System.Drawing.Font[] FontSizeTitle ;

			StringBuilder S = new StringBuilder();
			// Must run before anything that reads FontSizeTitle or printsize, because
			// BuildReceiptHeader is what assigns both out values.
			S.Append(BuildReceiptHeader(IsA4, out FontSizeTitle, out printsize));
			// colNumber sets the span of the title row and the spans of the first cell in each
			// summary row.
			int colNumber = cols.Count;
			S.Append(StringTable.Get(-258997302 ^ -258962270) + BuildFontSpec(FontSizeTitle[4]) + StringTable.Get(867970829 >> 3 ^ 108464679));
			S.Append(StringTable.Get(-766458157 ^ -766052221));
			// The title cell spans all colNumber columns and is wrapped in FontSizeTitle[3];
			// FontSizeTitle[4] is only used in the spec fragment before it.
			S.Append(StringTable.Get(-332745017 ^ -332777205) + colNumber.ToString() + StringTable.Get(865055382 ^ 864652452) + BuildFontTag(FontSizeTitle[3], TextHelper.Encode(tablename)) + StringTable.Get(-258997302 ^ -258962384));
			S.Append(StringTable.Get(-1934633570 >> 3 ^ -241866079));
			foreach (string tmp in cols) 
			{
                // One header cell per entry in cols, each encoded and wrapped in FontSizeTitle[3].
                S.Append(StringTable.Get(-1856949693 ^ -1856566239) + BuildFontTag(FontSizeTitle[3], TextHelper.Encode(tmp)) + StringTable.Get(unchecked(-1694464859 + 737945925) ^ -956554484));
			}
            S.Append(StringTable.Get(-1277654283 << 4 ^ 1032339322));
            S.Append(StringTable.Get(448006915 ^ 447886727));

			if (top!=null) 
			{
				// top[0] spans whatever columns the other entries leave. With 5 columns and 3
				// entries it spans 3, and top[1] and top[2] take one column each. When the other
				// entries fill colNumber or more, the whole row is skipped.
				int topCalCount = top.Length-1;
				if (colNumber-topCalCount > 0) 
				{
                    S.Append(StringTable.Get(988353523 ^ 988388415) + (colNumber - topCalCount).ToString() + StringTable.Get(unchecked(538344395 + 1059820068) ^ 1598305095) + BuildFontTag(FontSizeTitle[3], TextHelper.Encode(top[0])) + StringTable.Get(unchecked(-(-1747518817)) ^ 1747553159));
					for (int topCalNum = 1;topCalNum < top.Length; topCalNum++) 
					{
                        S.Append(StringTable.Get(-1240468141 ^ -1240872143) + BuildFontTag(FontSizeTitle[3], TextHelper.Encode(top[topCalNum])) + StringTable.Get(-679720994 >> 2 ^ -169894127));
					}
                    S.Append(StringTable.Get(1594171296 >> 6 ^ 24937556));
				}
			}
			foreach(string[] temprow in rows)
			{
                S.Append(StringTable.Get(~-1769177906 ^ 1769149219));
				// Every row is written with rows[0].Length cells, so each row is expected to have
				// at least as many entries as the first one. An empty rows list writes no rows.
				for(int i=0;i<rows[0].Length;i++)
				{
                    // A cell containing a certain table string is appended as is. Any other cell,
                    // including a null one, goes through TextHelper.Encode.
                    if (temprow[i] != null && temprow[i].Contains(StringTable.Get(-2026573012 ^ -2026713676)))
					{
                        S.Append(StringTable.Get(~-1436913513 ^ 1436884816) + temprow[i] + StringTable.Get(44862522 << 1 ^ 89757330));
					}
					else
					{
                        S.Append(StringTable.Get(1879816073 ^ 1879779249) + TextHelper.Encode(temprow[i]) + StringTable.Get(-1395013960 ^ -1395046306));
					}
				}
                S.Append(StringTable.Get(unchecked(-(-1147376325)) ^ 1147339503));
			}
			
			if (cal!=null) 
			{
				// Counts the entries after cal[0] that are not the empty string. For example, with
				// 4 columns and cal = {"Total", "", "12", "3"} the count is 2, so "Total" spans 2
				// columns, the empty entry is dropped, and "12" and "3" take one column each.
				int notnulllength = 0;
				for (int i=1;i<cal.Length;i++) 
				{
					if (cal[i] != "")
					{
						notnulllength++;
					}
				}
				// If the non-empty entries alone fill colNumber or more, the whole cal row is left
				// out.
				if (colNumber-notnulllength > 0 )
				{
                    S.Append(StringTable.Get(unchecked(1733218732 - -2004812773) ^ -556967331) + (colNumber - notnulllength).ToString() + StringTable.Get(285471346 ^ -136837315 ^ -421671961) + BuildFontTag(FontSizeTitle[3], TextHelper.Encode(cal[0])) + StringTable.Get(769552409 ^ 769588991));
					for(int i=1;i<cal.Length;i++)
					{
						if (cal[i] != "")
						{
                            S.Append(StringTable.Get(-1261385044 ^ -1260981042) + BuildFontTag(FontSizeTitle[3], TextHelper.Encode(cal[i])) + StringTable.Get(-1395013960 ^ -1395046306));
						}
					}
                    S.Append(StringTable.Get(-1591201791 ^ -1636858697 ^ 1061627036));
				}
			}

			if (leftCal!=null) 
			{
				// Works like the top row: leftCal[0] spans colNumber minus the other entries, and
				// the row is skipped when that span would be zero or less. Empty entries are kept
				// as cells here, unlike in cal.
				int leftCalCount = leftCal.Length-1;
				if (colNumber-leftCalCount > 0) 
				{
                    S.Append(StringTable.Get(unchecked(-2046101138 + -1502839636) ^ 746060246) + (colNumber - leftCalCount).ToString() + StringTable.Get(-1766757053 ^ -1766386261) + BuildFontTag(FontSizeTitle[3], TextHelper.Encode(leftCal[0])) + StringTable.Get(-1520838356 ^ -1520871478));

					for (int leftCalNum = 1;leftCalNum < leftCal.Length; leftCalNum++) 
					{
                        S.Append(StringTable.Get(-1212474803 ^ -1212327951) + BuildFontTag(FontSizeTitle[3], TextHelper.Encode(leftCal[leftCalNum])) + StringTable.Get(1342296841 ^ -2103093140 ^ -761002621));
					}
                    S.Append(StringTable.Get(-603585168 ^ -603548326));
				}
			}

			if (under!=null) 
			{
				// Same spanning rule as top and leftCal, written after them.
				int underCalCount = under.Length-1;
				if (colNumber-underCalCount > 0) 
				{
                    S.Append(StringTable.Get(~-449337611 ^ 449369798) + (colNumber - underCalCount).ToString() + StringTable.Get(unchecked(-(1642784893)) ^ -1642911445) + BuildFontTag(FontSizeTitle[3], TextHelper.Encode(under[0])) + StringTable.Get(988353523 ^ 988388629));

					for (int underCalNum = 1;underCalNum < under.Length; underCalNum++) 
					{
                        S.Append(StringTable.Get(-1321616687 >> 6 ^ -20785015) + BuildFontTag(FontSizeTitle[3], TextHelper.Encode(under[underCalNum])) + StringTable.Get(-309948296 ^ -309977442));
					}
                    S.Append(StringTable.Get(988353523 ^ 988382169));
				}
			}
			// The signature and description rows span cols.Count columns. Only entry 4 of
			// SignDescList is consulted, so that list needs at least five entries.
			int count = cols.Count;
			// The description is written only when it is enabled and non-empty. A table string
			// inside it is replaced with another before TextHelper.EncodeLines converts it.
			if (DisplayData.SignDescList[4].DescEnable && DisplayData.SignDescList[4].Desc != "")
			{
                S.Append(StringTable.Get(unchecked(-(899298436)) ^ -899332944) + count.ToString() + StringTable.Get(1101397553 ^ 1853211714 ^ 802580239) + TextHelper.EncodeLines(DisplayData.SignDescList[4].Desc.Replace(StringTable.Get(-363050090 ^ -363063664), StringTable.Get(-1591201791 ^ -1636858697 ^ 1061632922))) + StringTable.Get(769552409 ^ 769589219));
			}
			if (DisplayData.SignDescList[4].SignEnable)
			{
				// space holds a default fragment; when SignDigitalEnable is set, it becomes a
				// fragment built around AppSetup.ExecutableDirectory.
				string space = StringTable.Get(1594171296 >> 6 ^ 24795044);
				if (DisplayData.SignDescList[4].SignDigitalEnable)
				{
                    space = StringTable.Get(1568055537 ^ 1567641325) + AppSetup.ExecutableDirectory + StringTable.Get(4784377 ^ 5238387);
                }
				
				// SignCount from 1 to 4 writes that many signature rows, with space only in the
				// first row. Any other count writes none. The signature labels are wrapped in a
				// font but not encoded.
				if (DisplayData.SignDescList[4].SignCount == 1)
				{
                    S.Append(StringTable.Get(1229522538 ^ 1229556134) + count.ToString() + StringTable.Get(~-1436913513 ^ 1436770754) + BuildFontTag(FontSizeTitle[3], DisplayData.SignDescList[4].Sign1) + StringTable.Get(1260428564 ^ 1260393016) + space + StringTable.Get(1739911321 ^ 1739882339));
				} 
				else if (DisplayData.SignDescList[4].SignCount == 2)
				{
                    S.Append(StringTable.Get(-2019789151 >> 3 ^ -252509928) + count.ToString() + StringTable.Get(-697819570 ^ -697372312) + BuildFontTag(FontSizeTitle[3], DisplayData.SignDescList[4].Sign1) + StringTable.Get(508306681 << 2 ^ 2033196232) + space + StringTable.Get(-1397323763 ^ -1397356553));
                    S.Append(StringTable.Get(-871756049 ^ -871726813) + count.ToString() + StringTable.Get(unchecked(170435202 + -2066044047) ^ -1895456043) + BuildFontTag(FontSizeTitle[3], DisplayData.SignDescList[4].Sign2) + StringTable.Get(-258997302 ^ -258544534));
				}
				else if (DisplayData.SignDescList[4].SignCount == 3)
				{
                    S.Append(StringTable.Get(163021555 ^ -1019081884 ^ -889911717) + count.ToString() + StringTable.Get(277066677 >> 3 ^ 35035472) + BuildFontTag(FontSizeTitle[3], DisplayData.SignDescList[4].Sign1) + StringTable.Get(unchecked(-(787209940)) ^ -787173888) + space + StringTable.Get(-1324365007 ^ -1324399413));
                    S.Append(StringTable.Get(-1261385044 ^ -1261419168) + count.ToString() + StringTable.Get(-1520838356 ^ -1520486902) + BuildFontTag(FontSizeTitle[3], DisplayData.SignDescList[4].Sign2) + StringTable.Get(-767477149 >> 5 ^ -23796109));
                    S.Append(StringTable.Get(1968484799 ^ 1968455283) + count.ToString() + StringTable.Get(-1474740402 >> 3 ^ -184170289) + BuildFontTag(FontSizeTitle[3], DisplayData.SignDescList[4].Sign3) + StringTable.Get(4784377 ^ 5238617));
				} 
				else if(DisplayData.SignDescList[4].SignCount==4)
				{
                    S.Append(StringTable.Get(-332887298 ^ -332921550) + count.ToString() + StringTable.Get(unchecked(-(1302292760)) ^ -1301906994) + BuildFontTag(FontSizeTitle[3], DisplayData.SignDescList[4].Sign1) + StringTable.Get(-932943933 ^ -932910865) + space + StringTable.Get(2084706296 << 5 ^ -2008911622));
                    S.Append(StringTable.Get(-1591201791 ^ -1636858697 ^ 1061632890) + count.ToString() + StringTable.Get(-1240468141 ^ -1240917387) + BuildFontTag(FontSizeTitle[3], DisplayData.SignDescList[4].Sign2) + StringTable.Get(640669229 ^ 640235917));
                    S.Append(StringTable.Get(-816104538 ^ -816073622) + count.ToString() + StringTable.Get(-2104235328 >> 4 ^ -131083894) + BuildFontTag(FontSizeTitle[3], DisplayData.SignDescList[4].Sign3) + StringTable.Get(285471346 ^ -136837315 ^ -421717265));
                    S.Append(StringTable.Get(~-449337611 ^ 449369798) + count.ToString() + StringTable.Get(~-1631513540 ^ 1631061221) + BuildFontTag(FontSizeTitle[3], DisplayData.SignDescList[4].Sign4) + StringTable.Get(-932943933 ^ -933066653));
				}
			}
            S.Append(StringTable.Get(unchecked(-(-1323637934)) ^ 1323666666));
			// DisplayData.Read() is called at this point, so the Tel and Address checks below see
			// whatever state it leaves, while everything above used the values read earlier in the
			// method.
			DisplayData.Read();
			// A Tel or Address value of 3 places those lines in this block below the table. A
			// value of 2 places them in the logo block instead, as BuildLogoBlock handles.
			if (DisplayData.Tel == 3 || DisplayData.Address == 3)
			{
				string tmpstr = "";
				if (DisplayData.Tel == 3) 
				{
					// TelText is encoded, but AddressText on the next branch is inserted as is,
					// matching how BuildLogoBlock treats the two.
					tmpstr = tmpstr + BuildFontTag (FontSizeTitle [1], TextHelper.Encode (DisplayData.TelText)) + StringTable.Get(797305894 ^ 797270794);
				}
				if (DisplayData.Address == 3) 
				{
					tmpstr = tmpstr + BuildFontTag (FontSizeTitle [2], DisplayData.AddressText) + StringTable.Get(-363050090 ^ -363019078);
				}
				S.Append(StringTable.Get(1342296841 ^ -2103093140 ^ -760997059));
                S.Append(StringTable.Get(unchecked(-(-1323637934)) ^ 1323666448) + tmpstr + StringTable.Get(448006915 ^ 448038373));
				S.Append(StringTable.Get(-365860379 ^ -365828433));
			}
			// The footer receives printsize, which BuildReceiptHeader set for the chosen paper
			// type.
			S.Append(BuildPrinterFooter(printsize));
            S.Append(StringTable.Get(950811927 ^ 950814029));
			return S.ToString();
		}

		#region 公用部分
		/// <summary>
		/// Combines the shop name, the logo image and the telephone and address lines according to
		/// DisplayData.Name and DisplayData.Logo. fonts[0] wraps the name, fonts[1] the telephone
		/// and fonts[2] the address. logoSize and AppSetup.ExecutableDirectory go into the image
		/// fragments. Telephone and address appear only when their setting is 2.
		/// </summary>
		protected static string BuildLogoBlock(System.Drawing.Font[] fonts, string logoSize)
        {
			ValdaLor.Code.DisplayInfo DisplayData = ValdaLor.Code.Utils.DisplayData;
			string S="";
			// When Name is 2, the name is shown and Logo picks the layout. Otherwise no name is
			// written and only the logo, telephone and address can appear.
			if(DisplayData.Name == 2)
			{
                switch (DisplayData.Logo)
                {
                // Logo 1 gives the name, then the telephone and address, each on its own line,
                // with no image.
                case 1:
                    S = S + BuildFontTag(fonts[0], TextHelper.Encode(DisplayData.NameText)) + StringTable.Get(-1220113096 ^ -1220148716);
                    if (DisplayData.Tel == 2)
                    {
                        S = S + BuildFontTag(fonts[1], TextHelper.Encode(DisplayData.TelText)) + StringTable.Get(-309948296 ^ -309977260);
                    }
                    if (DisplayData.Address == 2)
                    {
                        S = S + BuildFontTag(fonts[2], DisplayData.AddressText) + StringTable.Get(-1766757053 ^ -1766727057);
                    }
                    break;
                // Logo 2 puts the image before the name, with the telephone and address lines
                // after.
                case 2:
                    S = S + StringTable.Get(unchecked(-(-1323637934)) ^ 1323666940) + logoSize + StringTable.Get(1962312844 << 5 ^ -1630535442) + AppSetup.ExecutableDirectory + StringTable.Get(-392436591 ^ -366975788 ^ 45814209);
                    S = S + BuildFontTag(fonts[0], TextHelper.Encode(DisplayData.NameText)) + StringTable.Get(-1082071222 ^ -1082103706);
                    if (DisplayData.Tel == 2)
                    {
                        S = S + BuildFontTag(fonts[1], TextHelper.Encode(DisplayData.TelText)) + StringTable.Get(395092110 ^ 395063202);
                    }
                    if (DisplayData.Address == 2)
                    {
                        S = S + BuildFontTag(fonts[2], DisplayData.AddressText) + StringTable.Get(unchecked(1733218732 - -2004812773) ^ -556967235);
                    }
                    break;
                // Logo 3 puts the name first and the image after it.
                case 3:
                    S = S + BuildFontTag(fonts[0], TextHelper.Encode(DisplayData.NameText)) + StringTable.Get(unchecked(1176701773 - -1108060307) ^ -2010235700);
                    S = S + StringTable.Get(769552409 ^ 769581387) + logoSize + StringTable.Get(-1261385044 ^ -1261413438) + AppSetup.ExecutableDirectory + StringTable.Get(79914947 ^ 79951431);
                    if (DisplayData.Tel == 2)
                    {
                        S = S + BuildFontTag(fonts[1], TextHelper.Encode(DisplayData.TelText)) + StringTable.Get(-1869291788 << 3 ^ -2069464948);
                    }
                    if (DisplayData.Address == 2)
                    {
                        S = S + BuildFontTag(fonts[2], DisplayData.AddressText) + StringTable.Get(unchecked(-(787209940)) ^ -787173888);
                    }
                    break;
                // Logo 4 wraps the name and the image, in that order, in a grouping fragment. The
                // telephone and address share one line inside their own wrapper.
                case 4:
                    S += StringTable.Get(1342296841 ^ -2103093140 ^ -760997173);
                    S = S + StringTable.Get(~2106604724 ^ -2106633555) + BuildFontTag(fonts[0], TextHelper.Encode(DisplayData.NameText)) + StringTable.Get(911659209 ^ 911629871);
                    S = S + StringTable.Get(-1474740402 >> 3 ^ -184306287) + logoSize + StringTable.Get(652076519 ^ 652047497) + AppSetup.ExecutableDirectory + StringTable.Get(1472492735 ^ 1472522139);
                    S += StringTable.Get(unchecked(-1759657560 - 1670750291) ^ 864596351);
                    // The telephone/address wrapper is written only when at least one of the two
                    // is enabled.
                    if (DisplayData.Tel == 2 || DisplayData.Address == 2)
                    {
                            S += StringTable.Get(-258997302 ^ -258961274);
                            if (DisplayData.Tel == 2)
                            {
                                S += BuildFontTag(fonts[1], TextHelper.Encode(DisplayData.TelText));
                            }
                            // The separator goes in only when both are shown. For example, Tel 2
                            // and Address 1 give the telephone alone with no separator.
                            if (DisplayData.Tel == 2 && DisplayData.Address == 2)
                            {
                                S += StringTable.Get(unchecked(-1694464859 + 737945925) ^ -956554554);
                            }
                            if (DisplayData.Address == 2)
                            {
                                S += BuildFontTag(fonts[2], DisplayData.AddressText);
                            }
                            S += StringTable.Get(-679720994 >> 2 ^ -169894387);
                    }
                    S += StringTable.Get(547775252 ^ 547812176);
                    break;
                // Logo 5 uses the same grouped layout as Logo 4, with the image before the name.
                case 5:
                    S += StringTable.Get(unchecked(-154394285 + -2071916921) ^ 2068692596);
                    S = S + StringTable.Get(-1256271673 >> 2 ^ -314105805) + logoSize + StringTable.Get(-1297750702 ^ -1297779652) + AppSetup.ExecutableDirectory + StringTable.Get(-679720994 >> 2 ^ -169901357);
                    S = S + StringTable.Get(1472492735 ^ 1472520211) + BuildFontTag(fonts[0], TextHelper.Encode(DisplayData.NameText)) + StringTable.Get(1568055537 ^ 1568026135);
                    S += StringTable.Get(1568055537 ^ 1568026843);
                    if (DisplayData.Tel == 2 || DisplayData.Address == 2)
                    {
                            S += StringTable.Get(-908023911 >> 5 ^ -28338576);
                            if (DisplayData.Tel == 2)
                            {
                                S += BuildFontTag(fonts[1], TextHelper.Encode(DisplayData.TelText));
                            }
                            if (DisplayData.Tel == 2 && DisplayData.Address == 2)
                            {
                                S += StringTable.Get(-894367810 ^ -1596513674 ^ 1785113316);
                            }
                            if (DisplayData.Address == 2)
                            {
                                S += BuildFontTag(fonts[2], DisplayData.AddressText);
                            }
                            S += StringTable.Get(-2026573012 ^ -2026603306);
                    }
                    S += StringTable.Get(797305894 ^ 797277282);
                    break;
                // Any other Logo value with Name 2 returns an empty string.
                default:
                    break;
                }
			}
			else
			{
                // Without the name, any Logo value other than 1 adds the image, including values
                // outside 1 to 5.
                if (DisplayData.Logo != 1)
				{
                    S = S + StringTable.Get(-1474740402 >> 3 ^ -184305989) + logoSize + StringTable.Get(unchecked(304497087 - 1237365637) ^ -932896940) + AppSetup.ExecutableDirectory + StringTable.Get(unchecked(-(787209940)) ^ -787173208);
				}
				if(DisplayData.Tel == 2)
				{
					S=S+BuildFontTag(fonts[1],TextHelper.Encode(DisplayData.TelText)) + StringTable.Get(699823138 << 5 ^ 919473004);
				}
				if(DisplayData.Address == 2)
				{
					S=S+BuildFontTag(fonts[2],DisplayData.AddressText) + StringTable.Get(unchecked(-(787209940)) ^ -787173888);
				}
			}
			return S;
		}

        /// <summary>
        /// Same name and logo layouts as BuildLogoBlock, but telephone and address are never
        /// written, and only fonts[0] is read. With Name not 2 and Logo 1, or Name 2 and Logo
        /// outside 1 to 5, the result is an empty string.
        /// </summary>
        private static string BuildCompactLogoBlock(System.Drawing.Font[] fonts, string logoSize)
        {
			ValdaLor.Code.DisplayInfo DisplayData = ValdaLor.Code.Utils.DisplayData;
			string S="";
			if(DisplayData.Name == 2)
			{
                switch (DisplayData.Logo)
                {
                // With Name 2, Logo picks the order: 1 is the name only, 2 the image then the
                // name, 3 the name then the image, and 4 and 5 the grouped layouts with the name
                // first or the image first.
                case 1:
                    S = S + BuildFontTag(fonts[0], TextHelper.Encode(DisplayData.NameText)) + StringTable.Get(unchecked(-1531564421 + -1129633569) ^ 1633802358);
                    break;
                case 2:
                    S = S + StringTable.Get(911659209 ^ 911622555) + logoSize + StringTable.Get(~-1853857403 ^ 1853820692) + AppSetup.ExecutableDirectory + StringTable.Get(770240429 >> 1 ^ 385148498);
                    S += BuildFontTag(fonts[0], TextHelper.Encode(DisplayData.NameText));
                    break;
                case 3:
                    S = S + BuildFontTag(fonts[0], TextHelper.Encode(DisplayData.NameText)) + StringTable.Get(-908023911 >> 5 ^ -28341744);
                    S = S + StringTable.Get(1260428564 ^ 1260391494) + logoSize + StringTable.Get(-1277654283 << 4 ^ 1032339006) + AppSetup.ExecutableDirectory + StringTable.Get(1277154352 >> 4 ^ 80154813);
                    break;
                case 4:
                    S += StringTable.Get(~-524524245 ^ 524487546);
                    S = S + StringTable.Get(~-449337611 ^ 449366252) + BuildFontTag(fonts[0], TextHelper.Encode(DisplayData.NameText)) + StringTable.Get(unchecked(-(787209940)) ^ -787173430);
                    S = S + StringTable.Get(-105196201 ^ -105232593) + logoSize + StringTable.Get(-1240468141 ^ -1240505283) + AppSetup.ExecutableDirectory + StringTable.Get(-1321616687 >> 6 ^ -20679217);
                    S += StringTable.Get(-1220113096 ^ -1220148622);
                    break;
                case 5:
                    S += StringTable.Get(-577797690 ^ -577826712);
                    S = S + StringTable.Get(unchecked(538344395 + 1059820068) ^ 1598200301) + logoSize + StringTable.Get(unchecked(304497087 - 1237365637) ^ -932896940) + AppSetup.ExecutableDirectory + StringTable.Get(~925915263 ^ -925944668);
                    S = S + StringTable.Get(797305894 ^ 797276298) + BuildFontTag(fonts[0], TextHelper.Encode(DisplayData.NameText)) + StringTable.Get(-540949621 ^ -1472692610 ^ 2012820243);
                    S += StringTable.Get(-717941798 << 4 ^ 1397863146);
                    break;
                default:
                    break;
                }
			}
			else
			{
                if (DisplayData.Logo != 1)
				{
                    S = S + StringTable.Get(386405334 ^ -2116977564 ^ -1764098336) + logoSize + StringTable.Get(1277154352 >> 4 ^ 79785005) + AppSetup.ExecutableDirectory + StringTable.Get(~-1631513540 ^ 1631484487);
				}
			}
			return S;
		}

		/// <summary>
		/// Joins the address with the telephone, mobile and extra text that are enabled by
		/// DisplayData.FactorTel, FactorMobile and FactorAddress. tel, mobile and add must not be
		/// null, since Trim is called on each. adr itself is neither trimmed nor encoded.
		/// </summary>
		public static string BuildAddressLine(string adr,string tel,string mobile,string add,ValdaLor.Code.PrintTypes ex)
		{
			string fa="";
			// Each piece is kept only when its trimmed text is non-empty and its setting is 2, and
			// each kept piece is followed by a separator fragment.
			if(tel.Trim() != "" && ValdaLor.Code.Utils.DisplayData.FactorTel == 2)
			{
				fa=fa+tel.Trim()+StringTable.Get(1773622565 >> 2 ^ 443327225);
			}
			if(mobile.Trim() != "" && ValdaLor.Code.Utils.DisplayData.FactorMobile == 2)
			{
				fa=fa+mobile.Trim()+StringTable.Get(797305894 ^ 797219734);
			}
			if(add.Trim() != "" && ValdaLor.Code.Utils.DisplayData.FactorAddress==2)
			{
				fa=fa+add.Trim()+StringTable.Get(-697819570 ^ -697734658);
			}
			if(fa != "")
			{
				// Drops the last three characters, which removes the trailing separator as long as
				// each separator fragment is three characters long. For example, tel "123" with
				// mobile and add empty leaves just "123".
				fa=fa.Substring(0,fa.Length-3);
			}
			string temp="";
			// For thermal printing the details follow adr after one separator fragment. Other
			// print types also add a closing fragment after the details. With no details, adr is
			// returned alone in both cases.
			if(ex == ValdaLor.Code.PrintTypes.Thermal)
			{
				if(fa == "")
				{
					temp=adr;
				}
				else
				{
					temp=adr+StringTable.Get(-1240468141 ^ -1240499585)+fa;
				}
			}
			else
			{
				if(fa == "")
				{
					temp = adr;
				}
				else
				{
                    temp = adr + StringTable.Get(-614694873 ^ 1491431739 ^ -2084967812) + fa + StringTable.Get(-1240468141 ^ -1240471507);
				}
			}
			return temp;
		}
		#endregion
	}
}
