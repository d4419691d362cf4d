using System;
using System.IO;
using System.Xml;

namespace CyviVex.Shared
{
	/// <summary>
	/// Records what was installed (one Installer element per product or patch id) in the
	/// feedback file of this machine, an XML document under the common application data folder.
	/// </summary>
	public class Feedback
	{
		private readonly string feedbackFilePath;

		public Feedback()
			: this(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CyviVex"), "Feedback.xml"))
		{
		}

		public Feedback(string feedbackFilePath)
		{
			this.feedbackFilePath = feedbackFilePath;
		}

		/// <summary>
		/// Adds the Installer element for the id, if the file does not hold it yet.
		/// </summary>
		public void AddInstallerInformation(string id)
		{
			XmlDocument doc = this.Load();
			this.GetInstallerNode(doc, id);
			this.Save(doc);
		}

		/// <summary>
		/// Sets the named child element of the id's Installer element to the value.
		/// </summary>
		public void AddInstallerElement(string id, string name, string value)
		{
			XmlDocument doc = this.Load();
			XmlElement installer = this.GetInstallerNode(doc, id);
			SetChild(doc, installer, name).InnerText = value ?? string.Empty;
			this.Save(doc);
		}

		/// <summary>
		/// Sets the Features element of the id's Installer element to one Feature element per
		/// name in the comma-separated list.
		/// </summary>
		public void AddInstallerFeaturesElement(string id, string featuresList)
		{
			XmlDocument doc = this.Load();
			XmlElement features = SetChild(doc, this.GetInstallerNode(doc, id), "Features");
			foreach (string feature in (featuresList ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				features.AppendChild(doc.CreateElement("Feature")).InnerText = feature;
			}

			this.Save(doc);
		}

		private XmlDocument Load()
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			if (File.Exists(this.feedbackFilePath))
			{
				doc.Load(this.feedbackFilePath);
			}
			else
			{
				doc.AppendChild(doc.CreateElement("Feedback"));
			}

			return doc;
		}

		private void Save(XmlDocument doc)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(this.feedbackFilePath));
			doc.Save(this.feedbackFilePath);
		}

		private XmlElement GetInstallerNode(XmlDocument doc, string id)
		{
			XmlElement installers = (XmlElement)doc.DocumentElement.SelectSingleNode("Installers") ?? (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("Installers"));
			foreach (XmlElement installer in installers.SelectNodes("Installer"))
			{
				if (installer.GetAttribute("Id") == id)
				{
					return installer;
				}
			}

			XmlElement created = doc.CreateElement("Installer");
			created.SetAttribute("Id", id);
			return (XmlElement)installers.AppendChild(created);
		}

		// Replaces the parent's child element of that name with a new, empty one.
		private static XmlElement SetChild(XmlDocument doc, XmlElement parent, string name)
		{
			XmlNode old = parent.SelectSingleNode(name);
			XmlElement child = doc.CreateElement(name);
			if (old != null)
			{
				parent.ReplaceChild(child, old);
			}
			else
			{
				parent.AppendChild(child);
			}

			return child;
		}
	}
}
