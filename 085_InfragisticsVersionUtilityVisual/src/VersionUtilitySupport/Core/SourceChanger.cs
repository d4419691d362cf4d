using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Infragistics.VersionUtilitySupport.Core.File;
using Infragistics.VersionUtilitySupport.Core.File.Types;
using Infragistics.VersionUtilitySupport.Core.Product;
using Infragistics.VersionUtilitySupport.Core.Utilities;
using Infragistics.VersionUtilitySupport.Logging;

namespace Infragistics.VersionUtilitySupport.Core
{
    /// <summary>
    /// Finds the solution, project and web.config files of a path, the references to the
    /// product's assemblies in them, and moves those references to the version the options
    /// choose: an installed volume, or the assemblies of a folder the user names. Each changed
    /// file is backed up first unless the options say not to, and each change is logged.
    /// </summary>
    public class SourceChanger
    {
        private static readonly string[] ProjectExtensions = { ".csproj", ".vbproj" };

        private readonly List<SourceFile> _files = new List<SourceFile>();
        private readonly List<MessageNode> _messages = new List<MessageNode>();
        private readonly Dictionary<string, string> _targetFiles = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private string _targetVolume;
        private string _sourcePath;

        public SourceChanger(Options options)
        {
            SourceChanger.Options = options;
        }

        /// <summary>
        /// The options of the upgrade under way, shared with the wizard's pages; they set it to
        /// null when the wizard closes.
        /// </summary>
        public static Options Options { get; set; }

        /// <summary>
        /// Reads the files of the path and what the upgrade would change in them. False, with the
        /// reason logged, when the path does not exist, holds no solution, project or web.config
        /// file, or cannot be read.
        /// </summary>
        public bool Analyze(string sourcePath)
        {
            _files.Clear();
            _messages.Clear();
            _sourcePath = null;

            try
            {
                Log(DiagnosticLoggingLevel.Info, "Analyzing " + sourcePath);

                if (string.IsNullOrEmpty(sourcePath) || (!System.IO.File.Exists(sourcePath) && !Directory.Exists(sourcePath)))
                {
                    Log(DiagnosticLoggingLevel.Error, string.Format("The path '{0}' does not exist.", sourcePath));
                    return false;
                }

                List<string> paths = FindSourceFiles(sourcePath);
                if (paths.Count == 0)
                {
                    Log(DiagnosticLoggingLevel.Error, string.Format("No solution, project or web.config file was found at '{0}'.", sourcePath));
                    return false;
                }

                foreach (string path in paths)
                {
                    Log(DiagnosticLoggingLevel.Verbose, "Reading " + path);
                    var file = new SourceFile(path);
                    if (file.References.Count > 0)
                        _files.Add(file);
                }

                _sourcePath = sourcePath;
                ResolveTarget();

                foreach (SourceFile file in _files)
                {
                    var node = new MessageNode(file.Path);
                    if (_targetFiles.Count > 0)
                    {
                        file.Plan(_targetVolume, _targetFiles, Options);
                        foreach (var change in file.Changes.Distinct())
                            node.ChildrenMessages.Add(new MessageNode(change.Key + " -> " + change.Value));
                        foreach (string missing in file.Missing)
                            node.ChildrenMessages.Add(new MessageNode(missing + ": no assembly of this name in version " + _targetVolume));
                    }
                    else
                    {
                        foreach (string reference in file.References)
                            node.ChildrenMessages.Add(new MessageNode(reference));
                    }

                    foreach (MessageNode child in node.ChildrenMessages)
                        Log(DiagnosticLoggingLevel.Info, file.Path + ": " + child.Message);
                    _messages.Add(node);
                }

                if (_files.Count == 0)
                {
                    _messages.Add(new MessageNode("No references to the product's assemblies were found."));
                    Log(DiagnosticLoggingLevel.Info, "No references to the product's assemblies were found.");
                }

                return true;
            }
            catch (Exception ex)
            {
                Log(DiagnosticLoggingLevel.Error, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The result of the last analysis: a node per file with a node per reference change.
        /// </summary>
        public List<MessageNode> GetAnalysisMessages()
        {
            return new List<MessageNode>(_messages);
        }

        /// <summary>
        /// Rewrites the analyzed files for the version the options choose now. No file is
        /// touched when one of those to change is read-only; false, with the reason logged, then
        /// and when there is no version to upgrade to or a file cannot be written.
        /// </summary>
        public bool Upgrade()
        {
            try
            {
                if (_sourcePath == null)
                {
                    Log(DiagnosticLoggingLevel.Error, "Nothing has been analyzed to upgrade.");
                    return false;
                }

                ResolveTarget();
                if (_targetFiles.Count == 0)
                {
                    Log(DiagnosticLoggingLevel.Error, "No assemblies of a version to upgrade to were found: choose an installed volume or a folder of assemblies in the upgrade options.");
                    return false;
                }

                foreach (SourceFile file in _files)
                    file.Plan(_targetVolume, _targetFiles, Options);

                List<SourceFile> changed = _files.Where(f => f.IsChanged).ToList();
                foreach (SourceFile file in changed)
                {
                    if (new FileInfo(file.Path).IsReadOnly)
                    {
                        Log(DiagnosticLoggingLevel.Error, string.Format("The file '{0}' is read-only (checked in?); make it writable and upgrade again. No file was changed.", file.Path));
                        return false;
                    }
                }

                foreach (SourceFile file in changed)
                {
                    if (!Options.IsNotBackingUpFiles)
                    {
                        string backup = BackupPath(file.Path);
                        System.IO.File.Copy(file.Path, backup);
                        Log(DiagnosticLoggingLevel.Info, string.Format("Backed up {0} to {1}", file.Path, backup));
                    }

                    file.Save(Options.ChangeFilesUpgradeEncodingToUtf8);
                    foreach (var change in file.Changes)
                        Log(DiagnosticLoggingLevel.Info, string.Format("{0}: {1} -> {2}", file.Path, change.Key, change.Value));
                }

                Log(DiagnosticLoggingLevel.Info, string.Format("Upgrade to version {0} complete: {1} file(s) changed.", _targetVolume, changed.Count));
                return true;
            }
            catch (Exception ex)
            {
                Log(DiagnosticLoggingLevel.Error, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The assemblies to upgrade to, by name: those of the user's folders, else those of the
        /// installed volume the options name, else of the latest installed volume (of the chosen
        /// CLR, leaving out the common assemblies).
        /// </summary>
        private void ResolveTarget()
        {
            _targetFiles.Clear();
            _targetVolume = null;

            var folders = new List<string>();
            if (Options.UserSpecifiedAssemblyPaths != null && Options.UserSpecifiedAssemblyPaths.Count > 0)
            {
                foreach (string folder in Options.UserSpecifiedAssemblyPaths)
                    folders.Add(folder);
            }
            else
            {
                IGProduct product = FindTargetProduct();
                if (product != null)
                {
                    folders.Add(product.AssemblyPath);
                    _targetVolume = ProductUtilities.ParseOutVolumeOnly(product.ToString()).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            foreach (string folder in folders)
            {
                if (!Directory.Exists(folder))
                    continue;

                foreach (string file in Directory.GetFiles(folder, "Infragistics*.dll", SearchOption.TopDirectoryOnly))
                {
                    try
                    {
                        _targetFiles[AssemblyName.GetAssemblyName(file).Name] = file;
                    }
                    catch (BadImageFormatException)
                    {
                    }
                }
            }

            // A folder of assemblies tells its volume by their names.
            if (_targetVolume == null && _targetFiles.Count > 0)
            {
                _targetVolume = _targetFiles.Keys
                    .Select(name => Regex.Match(name, SourceFile.AssemblyNamePattern, RegexOptions.IgnoreCase))
                    .Where(match => match.Success)
                    .GroupBy(match => match.Groups["vol"].Value)
                    .OrderByDescending(group => group.Count())
                    .Select(group => group.Key)
                    .FirstOrDefault();
            }

            if (_targetVolume == null)
                _targetFiles.Clear();
            else
                Log(DiagnosticLoggingLevel.Verbose, string.Format("Target version {0}: {1} assemblies in {2}", _targetVolume, _targetFiles.Count, string.Join("; ", folders)));
        }

        private static IGProduct FindTargetProduct()
        {
            string clr = Options.CurrentClr;
            double wanted = ProductUtilities.ParseOutVolumeOnly(Options.UserSpecifiedProductVersion);
            IGProduct found = null;

            foreach (IGProductGroup group in Options.CurrentlyInstalledProductVolumes.ProductGroups)
            {
                foreach (IGProduct product in group.Volumes)
                {
                    if (product.ShortName.Contains("Common"))
                        continue;
                    if (!string.IsNullOrEmpty(clr) && !string.Equals(product.Clr, clr, StringComparison.OrdinalIgnoreCase))
                        continue;

                    double volume = ProductUtilities.ParseOutVolumeOnly(product.ToString());
                    if (wanted > 0 ? volume == wanted && found == null : found == null || volume > ProductUtilities.ParseOutVolumeOnly(found.ToString()))
                        found = product;
                }
            }

            return found;
        }

        /// <summary>
        /// Every solution, project and web.config file the path names or holds: a solution brings
        /// its projects and web sites, a project or web site the web.config files in its folder.
        /// </summary>
        private static List<string> FindSourceFiles(string sourcePath)
        {
            var files = new List<string>();

            if (Directory.Exists(sourcePath))
            {
                foreach (string file in Directory.GetFiles(sourcePath))
                {
                    if (IsSolution(file) || IsProject(file))
                        AddFile(files, file);
                }
                AddWebConfigs(files, sourcePath);
            }
            else
            {
                AddFile(files, sourcePath);
            }

            return files.Distinct(StringComparer.Ordinal).ToList();
        }

        private static void AddFile(List<string> files, string path)
        {
            path = Path.GetFullPath(path);
            string folder = Path.GetDirectoryName(path);

            if (IsSolution(path))
            {
                files.Add(path);
                foreach (Match match in Regex.Matches(System.IO.File.ReadAllText(path), @"^Project\(""\{[^}]+\}""\)\s*=\s*""[^""]*""\s*,\s*""(?<path>[^""]*)""", RegexOptions.Multiline))
                {
                    string projectPath = Path.Combine(folder, match.Groups["path"].Value.Replace('\\', Path.DirectorySeparatorChar));
                    if (Directory.Exists(projectPath))
                        AddWebConfigs(files, projectPath);
                    else if (System.IO.File.Exists(projectPath))
                        AddFile(files, projectPath);
                }
            }
            else if (IsProject(path))
            {
                files.Add(path);
                AddWebConfigs(files, folder);
            }
            else if (string.Equals(Path.GetFileName(path), "web.config", StringComparison.OrdinalIgnoreCase))
            {
                files.Add(path);
            }
        }

        private static void AddWebConfigs(List<string> files, string folder)
        {
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                if (string.Equals(Path.GetFileName(file), "web.config", StringComparison.OrdinalIgnoreCase))
                    files.Add(Path.GetFullPath(file));
            }
        }

        private static bool IsSolution(string path)
        {
            return string.Equals(Path.GetExtension(path), ".sln", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsProject(string path)
        {
            return ProjectExtensions.Contains(Path.GetExtension(path), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// "file.bak" beside the file, numbered when an earlier backup is there.
        /// </summary>
        private static string BackupPath(string path)
        {
            string backup = path + ".bak";
            for (int i = 1; System.IO.File.Exists(backup); i++)
                backup = path + ".bak" + i;
            return backup;
        }

        private static void Log(DiagnosticLoggingLevel level, string message)
        {
            MessageLoggerManager.LogMessage(level, message, true, true);
        }
    }
}
