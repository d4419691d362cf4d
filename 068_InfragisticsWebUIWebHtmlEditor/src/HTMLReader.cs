using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Globalization;
using System.Threading;

namespace Infragistics.WebUI.WebHtmlEditor
{
  ///<summary>
  ///Reads the source of a given HTML document in string form and translates it 
  ///to well-formed XHTML as specified by http://www.w3c.org/
  ///</summary>
	public class HtmlReader : StringReader
	{
		private string _docType;
		private string _xhtml;
		private string _rawHtml;
		private HTMLDocLocation _loc;
		private StringBuilder _processed;
		private char _c;
		private ScanResult _scan;
		private XmlDocument _xD;
		private log logger;

		/// <summary>
		/// HtmlReader object constructor
		/// </summary>
		/// <param name="html"> A string of HTML source that is loaded into the read-buffer as the HTML to read</param>
		public HtmlReader(string html) : base(html)
		{
			_rawHtml = html;
			_loc = HTMLDocLocation.Initial;
			_processed = new StringBuilder();
			logger = new log("HTMLReader");
		}

		/// <summary>
		/// Diagnostic property that allows the for inspection of the log data
		/// which is a record of the read-cycle
		/// </summary>
		public string Log
		{
			get{ return logger.ToString();} 
		}

		/// <summary>
		/// Returns the source of the HTML document as it was loaded - non-well-formed HTML
		/// </summary>
		public string RawHTML
		{
			get{ return _rawHtml; }
		}

		// represents the current position in the buffer
		private int Position
		{
			// Position is the index of the last character read, so it is -1 before any read and
			// nextString looks at the character after it.
			get{ return _processed.Length-1; }
		}

		/// <summary>
		/// Returns the structure of the current HTML document loaded as well-formed XHTML
		/// </summary>
		/// <returns>An XHTML string (well-formed HTML)</returns>
		public string ToXHTML()
		{
			// The parse runs once; later calls return the cached string. If the document
			// serialises to an empty string the parse is repeated on an already drained reader.
			if(_xhtml==null||_xhtml==string.Empty) 
			{
				// _loc is Initial only for the first call, which is what makes ProcessData create
				// the XmlDocument here. ProcessData recurses once per node or text run, so it runs
				// on a thread with a large stack (only reserved address space) under the caller's
				// culture; it catches its own exceptions.
				CultureInfo culture = CultureInfo.CurrentCulture;
				Thread parse = new Thread(delegate()
				{
					Thread.CurrentThread.CurrentCulture = culture;
					ProcessData(null);
				}, 256*1024*1024);
				parse.Start();
				parse.Join();
				_xhtml = _xD.OuterXml;
			}
			return _xhtml;
		}

		/// <summary>
		/// Controls the buffer read operation logging the read and advancing the cursor
		/// </summary>
		/// <returns>the intenger repsentation of the character read from the read-buffer</returns>
		public override int Read()
		{
			int b = base.Read();
			if(b != -1)
			{
				// _c always holds the last character actually read; every terminator test in the
				// scanner relies on it.
				_c = (char)b;
				_processed.Append(_c);
				// Any read resets the location, so callers must set _loc after scanning, never
				// before.
				_loc = HTMLDocLocation.Unknown;
			}
			else
			{
				_loc = HTMLDocLocation.EOF;
			}
			return b;
		}

		private string Scan(string termChars)
		{
			return ScanString(null,termChars);
		}

		private string Skip(int chars)
		{
			StringBuilder s = new StringBuilder();
			for(int i=0; i<chars; i++) 
			{
				// At end of input Read returns -1, which is appended as the char 0xFFFF rather
				// than stopping.
				s.Append((char)this.Read());
			}
			return s.ToString();
		}

		private string ScanString(string termString)
		{
			return ScanString(termString, null);
		}

		// Reading the string contents of a node.. if we are at an X node we write out a cdata section.. if we are at a non_X existing node in the doc-tree
		// we append an element.. and if we are at a new node in the doc-tree we create a new element, assign it to the current node in the tree and
		// append the text
		private string ScanString(string termString, string termChars)
		{
			bool scanning = true;
			StringBuilder s = new StringBuilder();
			_scan = ScanResult.Scanning;
			while(scanning)
			{
				int x = Read();
				if(x != -1)
				{
					s.Append((char)x);
					// condition tests the current character in the read-buffer for termination or reads the appended
					// data in the current string for termination
					if((termChars != null && termChars.IndexOf(_c) != -1)
						|| (termString != null && s.ToString().EndsWith(termString)))
					{scanning = false;}
				}
				else 
				{ 
					_loc = HTMLDocLocation.EOF;
					scanning = false;
				}
			}
			if(_loc==HTMLDocLocation.EOF){_scan = ScanResult.EOF;}
			else{ _scan = ScanResult.TerminatorFound; }

			return s.ToString();
		}

		private bool nextString(char c)
		{
			return nextString(c.ToString());
		}

		private bool nextString(string s)
		{
			string l = "";
			// Substring throws when the lookahead runs past the end of the raw text; that is
			// treated as no match.
			try {l =_rawHtml.Substring(Position+1, s.Length);}
			catch{ return false; }
			return (l==s);
		}

		private void SeekNextOpenTag(XmlNode parent)
		{
			// If the scan hits end of input, _c still holds the previous character, so it is
			// tested together with _loc.
			Scan("<");
			if(_c=='<')
			{
				_loc = HTMLDocLocation.BeforeTag;
				ProcessData(parent);
			}
			else
			{
				if(_loc == HTMLDocLocation.EOF) 
				{
					logger.WARNING("Next open tag not found - EOF encountered");
				}
			}
		}

		private void SkipWhiteSpace()
		{
			bool skipping = true;
			while(skipping)
			{
				// At end of input Peek returns -1, whose char form is not in the set, so the loop
				// ends.
				if(" \r\n\b\t".IndexOf((char)Peek()) >=0) {Read();}
				else { skipping = false; }
			}
		}

		private XmlNode ProcessData(XmlNode parent)
		{
			// The parse is driven by mutual recursion, one call per node or text run, so deeply
			// nested or long input grows the call stack accordingly; ToXHTML gives it a thread
			// with a large stack for that. The return value is only meaningful here; the other
			// paths return null.
			if(_loc == HTMLDocLocation.EOF) {return parent; }
			try 
			{
				char peek = (char)Peek();
				switch(_loc)
				{
					case(HTMLDocLocation.Initial):
						logger.INFO("Initial processing has begun...");
						_xD = new XmlDocument();
						_xD.PreserveWhitespace = true;
						SeekNextOpenTag(_xD);
						break;		
					case(HTMLDocLocation.BeforeTag):
						logger.INFO("Processing started before tag.  Data position ["+Position+"]");
						// This is where all the magic happens.. we will test to see what the next node being read is and
						// do the proper build operation (document-type, comment, processing instruction, close tag, open tag)
						// end with an exception.. the order here is very significant!
						if(peek == '!') // we want to make sure we are processing a possibly legal tag
						{
							// The '<' has already been consumed and '!' is only peeked, so each
							// test starts at the '!'. DOCTYPE is tested before the comment form.
							if(nextString("!DOCTYPE")) 
							{
								logger.INFO("DOCTYPE encountered.");
								processDOCTYPE(parent);
							}
							else if(nextString("!--"))
							{
								logger.INFO("COMMENT encountered.");
								processCOMMENT(parent); 
							}
							else if(nextString("![CDATA["))
							{
								logger.INFO("CDATA encountered.");
								// "![CDATA[" is eight characters, including the peeked '!', and is
								// skipped whole.
								Skip(8);
								string s = ScanString("]]>");
								if(_loc!=HTMLDocLocation.EOF)
								{
									// The closing "]]>" is three characters and is cut off; the
									// content becomes a plain text node.
									parent.AppendChild(_xD.CreateTextNode(s.Substring(0,s.Length-3)));	
									_loc = HTMLDocLocation.InNodeContents;
									ProcessData(parent);
								}
								else 
								{
									logger.WARNING("CDATA end not found - EOF reached.");
								}
							}
							// unrecognized tag syntax... lost in buffer now.. can't reset and parse the invidivual character :(
							// seek to the next open tag for processing
							else {logger.WARNING("Unrecognized tag encountered starting with '<!'");SeekNextOpenTag(parent);}
		
						}
						else if(peek == '?')
						{
							logger.WARNING("Possible XML declaration encountered '<?' - ignoring");
							SeekNextOpenTag(parent);
						}// '?' if, we don't do anything with these
						else if(peek == '/')
						{
							logger.INFO("Possible couplet close tag encountered");
							string s = Scan(">");
							if(_c =='>')
							{
								// Drops the leading '/' and trailing '>': "/P>" gives "p". A close
								// tag that does not match the current parent is discarded and the
								// parent stays open.
								s = s.Substring(1,s.Length-2).ToLower(CultureInfo.InvariantCulture);
								if(parent.Name==s)
								{
									_loc = HTMLDocLocation.InNodeContents;
									ProcessData(parent.ParentNode);
								}
								else { SeekNextOpenTag(parent);}
							}
							else { logger.WARNING("Couple close tag not properly formatted - ignored"); SeekNextOpenTag(parent); }
						}
						else
						{
							logger.INFO("New open tag encountered");
							XmlNode elem = BuildElement();
							if(elem!=null){parent.AppendChild(elem);}
							
							// this is kind of tricky... If we have a node that is a singleton tag <img />, then we assign parent = elem, which.. in the ProcessNode which
							// follows will append to parent that came into this adventure, not to <img />, which should procedurally not have a closing tag
							if(elem==null || IsSingleton((XmlElement)elem) ||_loc==HTMLDocLocation.AtSingletonEnd) {elem = parent;}

							_loc = HTMLDocLocation.InNodeContents;
							ProcessData(elem);
						}
						break;
					case(HTMLDocLocation.AtSingletonEnd):
					case(HTMLDocLocation.AtCoupletOpenEnd):
						_loc = HTMLDocLocation.InNodeContents;
                        break;
					case(HTMLDocLocation.InNodeContents): 
					{
						logger.INFO("Processing node contents.");
						string s = Scan("<");
						if(parent.LocalName=="script" ||parent.LocalName=="style")
						{
							bool fin=false;
							while(!fin)
							{
								string r;
								// Scans on to the matching "</script" or "</style", so a '<'
								// inside the body does not end it; the test is case-insensitive.
								if(Position + parent.LocalName.Length+1 > _rawHtml.Length)r="";
								else r=_rawHtml.Substring(Position+1, parent.LocalName.Length+1);
                                if(r == "" || r.ToLower(CultureInfo.InvariantCulture) == "/" + parent.LocalName)
								{ fin=true; Scan(">");}
								else { s += Scan("<");}
							}
							// Removes the trailing '<' kept by the last scan.
							s = chop(s);
							// There are situations where the parenthesis on the CDATA section are already there, so
							// remove them if they exist.
							if(s.StartsWith("<![CDATA["))
								s = s.Remove(0, 9);

							if( s.EndsWith("]]>"))
								s = s.Remove(s.Length - 3, 3);

							// Whitespace-only script or style bodies produce no CDATA section.
							if (s.Trim().Length > 0)
								parent.AppendChild(_xD.CreateCDataSection(s));
							_loc = HTMLDocLocation.InNodeContents;
							// The close tag was consumed above, so parsing continues in the
							// grandparent.
							ProcessData(parent.ParentNode);
						}
						else
						{
							if(_c=='<')
							{ 
								s = chop(s);
								_loc = HTMLDocLocation.BeforeTag;
							}
							try
							{
								// Text scanned before the next '<' becomes a text node; exceptions
								// from bad text are swallowed.
								if(s!=null && s.Length>0)parent.AppendChild(_xD.CreateTextNode(s));
							}
							catch{} // just in case we have edge case in here, we want to not die from a malformed (usually blank), text node
							ProcessData(parent);
						}
						break;
					}
					case(HTMLDocLocation.Unknown):
						break;
					case(HTMLDocLocation.EOF):
						break;
				}
			}
			catch(Exception e) { logger.ERROR(e); }
			return null;
		}

		private XmlElement BuildElement()
		{
			XmlElement xE = null;
			try 
			{
				// scan for an element name
				string s = Scan(" \t\r\n\b/>");
				// At end of input no element is created and null is returned.
				if(_scan==ScanResult.TerminatorFound)
				{
					// Element names are lower-cased so close tags, also lower-cased, can match
					// them.
					xE = _xD.CreateElement(chop(s.ToLower(CultureInfo.InvariantCulture)));
		
					bool buildingAttributes=true;
					// BuildAttrib returns false once the tag end is next or current.
					while(buildingAttributes)
					{
						buildingAttributes = BuildAttrib(xE);
					}
					if("/>".IndexOf(_c) >=0) // end of the open tag - skip and return
					{
						_loc = HTMLDocLocation.AtCoupletOpenEnd;
						if(_c=='/')
						{
							Read(); // skip the '/' char
							_loc = HTMLDocLocation.AtSingletonEnd;
						}
						
						return xE;
					}
				}
				if(_c != '>' && _loc!=HTMLDocLocation.EOF)Scan(">");
			}
			catch{ } 
			return xE;
		}

		

		private bool BuildAttrib(XmlElement xE) 
		{
			string s = null;
			string v = null;
			// Also stops for a '/' directly before '>', the self-closing form.
			if(AtTagEnd()) {return false;} // we should end up coming back into this method for each attribute, during an attribute build operations
			SkipWhiteSpace();
			s = Scan(" \t\b\r\n=/>").Trim().ToLower(CultureInfo.InvariantCulture);
			if(!AtTagEnd()) {SkipWhiteSpace();}
			else if(s.Trim().Length==1) {return false; }
			if(nextString('=')) { Read(); }
			// The '=' may have been read into the name scan or consumed just above.
			if(s.EndsWith("=") || _c=='=')
			{
				SkipWhiteSpace();
				v = Scan(" \t\b\r\n'\"/>");
				if(_c == '\'' || _c=='"') 
				{ // value is quoted
					char quote=_c; 
					// A quoted value runs to the matching quote, or to '<' or '>' if the quote is
					// left open.
					v = chop(Scan(quote.ToString() + "<>"));
				} 
				else 
				{ 
					v = v.Trim();
					if(_c == '>' || _c == '/') {v = chop(v);}
				}
				if(s.EndsWith("=")) {s = chop(s);}
			}
			else if(s.Trim().Length>0) // this is an attribute without a value - create one with entered value
			{
				// A name without a value gets its own name as value, as in checked="checked".
				if(AtTagEnd()) {s = chop(s);}
				v = s;
			}
			// An empty name makes SetAttribute throw; BuildElement catches it and keeps the
			// element.
			xE.SetAttribute(s,v.Trim()); // just create one with the same name and value
			if(AtTagEnd()) {return false;}
			return true;
		}

		private bool AtTagEnd()
		{
			return (nextString(">") || (_c=='>') || (_c == '/' && nextString(">")));
		}

		private bool IsSingleton(XmlElement xE) 
		{
			// Names are wrapped in '|' so "b" does not match inside "br" or "base".
			string singles = "|meta|base|basefont|param|link|img|br|hr|area|input|";
			return (singles.IndexOf("|"+ xE.Name+"|") >=0);
		}

		private void ValidateElements(XmlElement xE)
		{
		}

		private void processDOCTYPE(XmlNode parent)
		{
			_docType = "<" + Scan(">");
			if(_scan!=ScanResult.TerminatorFound) {_docType = null; }
			SeekNextOpenTag(parent);
		}

		private void processCOMMENT(XmlNode parent) {
			if(_c=='<')
			{
				// Skips the "!--" after the opening '<'.
				Skip(3);
			}
			string s =ScanString("-->");
			if(s.EndsWith("-->"))
			{
				s = s.Substring(0,s.Length-3);
				try{ parent.AppendChild(_xD.CreateComment(s)); }
				catch(Exception e) { logger.ERROR(e);}
			}
			_loc = HTMLDocLocation.InNodeContents;
			ProcessData(parent);
		}


		private string chop(string s)
		{
			// An empty input stays empty, so callers need no length check.
			if(s.Length>0)return s.Remove(s.Length-1,1);
			return "";
		}

	}

	internal class log
	{
		enum logType {INFO, WARNING, ERROR}
		private StringBuilder _log;
		public log(string client)
		{
			_log = new StringBuilder(client + " :: logging started @ " + DateTime.Now.ToString());
			// The entries are separated by a backspace then a newline.
			_log.Append("\b\n");
		}

		public void INFO(string message)
		{
			logMsg(logType.INFO,message);
		}

		public void WARNING(string message)
		{
			logMsg(logType.WARNING, message);
		}

		public void ERROR(string message)
		{
			logMsg(logType.ERROR, message);
		}

		public void ERROR(string code, string message)
		{
			ERROR("["+code +"] " + message);
		}

		public void ERROR(Exception e)
		{
			ERROR(e.Message+"\b\n"+e.StackTrace);
		}

		private void logMsg(logType type, string message)
		{
			_log.Append(DateTime.Now.ToString() + " -- " + type.ToString() + ": " + message);
			_log.Append("\b\n");
		}

		public override string ToString()
		{
			return _log.ToString();
		}
	}
}
