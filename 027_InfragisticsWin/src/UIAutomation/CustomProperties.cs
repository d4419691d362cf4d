using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Infragistics.Win.UIAutomation
{
    /// <summary>
    /// The custom properties of a UI Automation element, carried to test tools in the element's
    /// ItemStatus as a tokenized string: "Name=TypeCode:Value" entries joined by ';', with '\'
    /// escaping a ';', '=', ':' or '\' inside a name or value. Parsing keeps each value's type, so
    /// a Boolean entry reads back as a bool.
    /// </summary>
    public class CustomProperties : Dictionary<string, object>
    {
        /// <summary>The build the properties come from, as test tools trace it.</summary>
        public static readonly string Version = typeof(CustomProperties).Assembly.GetName().Version.ToString();

        private readonly string assignedString;

        /// <summary>The properties of an element: its object identifier and whether it is a fragment root.</summary>
        public CustomProperties(string objectIdentifier, bool isRootStub)
        {
            this["ObjectIdentifier"] = objectIdentifier;
            this["IsRootStub"] = isRootStub;
        }

        /// <summary>
        /// The properties read from a tokenized string (an element's item status). Entries that are
        /// not in the format are skipped, so any other item status gives no properties.
        /// </summary>
        public CustomProperties(string tokenizedString)
        {
            this.assignedString = tokenizedString;
            if (string.IsNullOrEmpty(tokenizedString))
                return;

            foreach (string entry in Split(tokenizedString, ';'))
            {
                List<string> nameAndRest = Split(entry, '=');
                if (nameAndRest.Count != 2)
                    continue;
                List<string> typeAndValue = Split(nameAndRest[1], ':');
                TypeCode typeCode;
                if (typeAndValue.Count != 2 || !Enum.TryParse(typeAndValue[0], out typeCode) || typeCode == TypeCode.Empty || typeCode == TypeCode.Object || typeCode == TypeCode.DBNull)
                    continue;
                try
                {
                    this[Unescape(nameAndRest[0])] = Convert.ChangeType(Unescape(typeAndValue[1]), typeCode, CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                }
            }
        }

        /// <summary>The string these properties were read from (null when they were built in code).</summary>
        public string AssignedString
        {
            get { return this.assignedString; }
        }

        /// <summary>The properties as the tokenized string an element reports in its item status.</summary>
        public string TokenizedString
        {
            get
            {
                StringBuilder text = new StringBuilder();
                foreach (KeyValuePair<string, object> entry in this)
                {
                    if (entry.Value == null)
                        continue;
                    if (text.Length > 0)
                        text.Append(';');
                    text.Append(Escape(entry.Key)).Append('=')
                        .Append(Convert.GetTypeCode(entry.Value)).Append(':')
                        .Append(Escape(Convert.ToString(entry.Value, CultureInfo.InvariantCulture)));
                }
                return text.ToString();
            }
        }

        private static string Escape(string text)
        {
            StringBuilder escaped = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (c == '\\' || c == ';' || c == '=' || c == ':')
                    escaped.Append('\\');
                escaped.Append(c);
            }
            return escaped.ToString();
        }

        private static string Unescape(string text)
        {
            StringBuilder plain = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                    i++;
                plain.Append(text[i]);
            }
            return plain.ToString();
        }

        /// <summary>Splits at each unescaped separator, leaving escapes in the parts.</summary>
        private static List<string> Split(string text, char separator)
        {
            List<string> parts = new List<string>();
            int start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\')
                    i++;
                else if (text[i] == separator)
                {
                    parts.Add(text.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(text.Substring(start));
            return parts;
        }
    }
}
