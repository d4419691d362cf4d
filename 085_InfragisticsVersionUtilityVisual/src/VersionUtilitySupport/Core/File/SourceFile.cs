using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Infragistics.VersionUtilitySupport.Core.File
{
    /// <summary>
    /// A solution, project or web.config file, its references to the product's assemblies and the
    /// text it gets when they are moved to the target version.
    /// </summary>
    internal class SourceFile
    {
        // An assembly name of the product: "Infragistics4.Win.v18.2", "Infragistics4.Win.UltraWinGrid.v18.2.Design".
        internal const string AssemblyNamePattern = @"(?<![\w.])Infragistics\d*(?:\.[A-Za-z_]\w*)*?\.v(?<vol>\d+\.\d+)(?:\.(?!dll\b|exe\b)[A-Za-z_]\w*)*";

        // A hint path element, or an assembly name with the parts of its identity that follow it.
        private static readonly Regex ReferenceRegex = new Regex(
            @"<HintPath>(?<hint>[^<]*)</HintPath>" +
            @"|(?<name>" + AssemblyNamePattern + @")(?:\s*,\s*Version=(?<ver>\d+(?:\.\d+){1,3}))?(?:\s*,\s*Culture=(?<culture>[\w-]+))?(?:\s*,\s*PublicKeyToken=(?<token>[0-9a-fA-F]{16}|null))?",
            RegexOptions.IgnoreCase);

        private static readonly Regex NameRegex = new Regex(AssemblyNamePattern, RegexOptions.IgnoreCase);

        public SourceFile(string path)
        {
            this.Path = path;
            this.References = new List<string>();
            this.Changes = new List<KeyValuePair<string, string>>();
            this.Missing = new List<string>();

            using (var reader = new StreamReader(path, new UTF8Encoding(false), true))
            {
                this.Text = reader.ReadToEnd();
                this.Encoding = reader.CurrentEncoding;
            }

            foreach (Match match in ReferenceRegex.Matches(this.Text))
            {
                if (match.Groups["name"].Success && !this.References.Contains(match.Value))
                    this.References.Add(match.Value);
            }
        }

        public string Path { get; private set; }

        public string Text { get; private set; }

        public Encoding Encoding { get; private set; }

        /// <summary>The product assembly identities found, as they are written.</summary>
        public List<string> References { get; private set; }

        /// <summary>Each text the upgrade replaces, with its replacement.</summary>
        public List<KeyValuePair<string, string>> Changes { get; private set; }

        /// <summary>The referenced assemblies that the target version does not have.</summary>
        public List<string> Missing { get; private set; }

        public string NewText { get; private set; }

        public bool IsChanged
        {
            get { return this.NewText != null && this.NewText != this.Text; }
        }

        /// <summary>
        /// Works out the new text: each product assembly name moves to the target volume, with the
        /// version and public key token of the target assembly of that name; hint paths point at
        /// the target assembly unless the options leave them. References the target does not
        /// have stay as they are.
        /// </summary>
        public void Plan(string targetVolume, IDictionary<string, string> targetFiles, Options options)
        {
            this.Changes.Clear();
            this.Missing.Clear();

            this.NewText = ReferenceRegex.Replace(this.Text, match =>
            {
                if (match.Groups["hint"].Success)
                {
                    Match name = NameRegex.Match(match.Groups["hint"].Value);
                    if (!name.Success || options.IsNotUpdatingHintPaths)
                        return match.Value;

                    string targetFile;
                    if (!targetFiles.TryGetValue(MoveToVolume(name.Value, targetVolume), out targetFile))
                        return match.Value;

                    string hint = "<HintPath>" + RelativePath(System.IO.Path.GetDirectoryName(this.Path), targetFile) + "</HintPath>";
                    return Change(match.Value, hint);
                }

                string oldName = match.Groups["name"].Value;
                string newName = MoveToVolume(oldName, targetVolume);
                string file;
                if (!targetFiles.TryGetValue(newName, out file))
                {
                    if (!this.Missing.Contains(oldName))
                        this.Missing.Add(oldName);
                    return match.Value;
                }

                AssemblyName target = AssemblyName.GetAssemblyName(file);
                var text = new StringBuilder(target.Name);
                if (match.Groups["ver"].Success)
                    text.Append(", Version=").Append(target.Version);
                if (match.Groups["culture"].Success)
                    text.Append(", Culture=").Append(match.Groups["culture"].Value);
                if (match.Groups["token"].Success)
                    text.Append(", PublicKeyToken=").Append(TokenString(target));

                return Change(match.Value, text.ToString());
            });
        }

        /// <summary>
        /// Writes the new text, in UTF-8 when the options ask for it, else in the file's own encoding.
        /// </summary>
        public void Save(bool utf8)
        {
            System.IO.File.WriteAllText(this.Path, this.NewText, utf8 ? new UTF8Encoding(true) : this.Encoding);
        }

        private string Change(string oldText, string newText)
        {
            if (oldText != newText)
                this.Changes.Add(new KeyValuePair<string, string>(oldText, newText));
            return newText;
        }

        private static string MoveToVolume(string assemblyName, string volume)
        {
            return Regex.Replace(assemblyName, @"\.v\d+\.\d+", ".v" + volume);
        }

        private static string TokenString(AssemblyName name)
        {
            byte[] token = name.GetPublicKeyToken();
            if (token == null || token.Length == 0)
                return "null";

            var text = new StringBuilder();
            foreach (byte b in token)
                text.Append(b.ToString("x2"));
            return text.ToString();
        }

        /// <summary>
        /// The target as Visual Studio writes hint paths: relative to the project's folder, with
        /// backslashes.
        /// </summary>
        private static string RelativePath(string fromFolder, string toFile)
        {
            var from = new Uri(System.IO.Path.GetFullPath(fromFolder).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar);
            var to = new Uri(System.IO.Path.GetFullPath(toFile));
            if (from.Scheme != to.Scheme)
                return toFile;

            return Uri.UnescapeDataString(from.MakeRelativeUri(to).ToString()).Replace('/', '\\');
        }
    }
}
