using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars.Serialization
{
	/// <summary>
	/// Writes a toolbars manager's tools and toolbars to a stream and reads them back into a
	/// manager: each root tool by its tool type, key and shared settings (a menu's tools, a state
	/// button's state, a list's items), then each toolbar with its place and tools. (The original
	/// layout format did not come with the code; this is a plain binary writer's format.)
	/// </summary>
	internal static class ToolbarsManagerSerializer
	{
		private const string Signature = "IGTBLAYOUT";
		private const int Version = 1;

		/// <summary>
		/// Every field is written without a tag, so Load must read the same fields in exactly this
		/// order. A change here needs the same change there, and likely a higher Version.
		/// </summary>
		internal static void Save( UltraToolbarsManager manager, Stream stream )
		{
			// The writer is flushed, not disposed, because disposing a BinaryWriter closes the
			// caller's stream.
			BinaryWriter writer = new BinaryWriter( stream );
			writer.Write( Signature );
			writer.Write( Version );

			writer.Write( manager.Tools.Count );
			foreach ( ToolBase tool in manager.Tools )
			{
				UltraToolbarsManager.ToolDefinition definition = UltraToolbarsManager.GetToolDefinitionOf( tool );
				// A tool of an unregistered type throws here, after the tools before it are
				// already in the stream.
				if ( null == definition )
					throw new InvalidOperationException( "The tool '" + tool.Key + "' is of no registered tool type." );

				writer.Write( definition.ToolID.ToString() );
				writer.Write( tool.Key );
				SharedProps props = tool.SharedProps;
				WriteString( writer, props.Caption );
				writer.Write( props.Enabled );
				writer.Write( props.Visible );
				writer.Write( (int)props.Shortcut );

				StateButtonTool stateButton = tool as StateButtonTool;
				ListTool list = tool as ListTool;
				// StateButtonTool is tested before ListTool, in the same order as in Load, so both
				// sides agree on which extra block follows the shared settings.
				if ( null != stateButton )
				{
					writer.Write( stateButton.Checked );
					WriteString( writer, stateButton.OptionSetKey );
				}
				else if ( null != list )
				{
					writer.Write( list.ListToolItems.Count );
					foreach ( ListToolItem item in list.ListToolItems )
					{
						writer.Write( item.Key );
						WriteString( writer, item.Text );
					}
				}
			}

			// The menus' tools, once every root tool is written.
			foreach ( ToolBase tool in manager.Tools )
			{
				PopupMenuTool menu = tool as PopupMenuTool;
				if ( null != menu )
					WriteInstances( writer, menu.Tools );
			}

			writer.Write( manager.Toolbars.Count );
			foreach ( UltraToolbar toolbar in manager.Toolbars )
			{
				writer.Write( toolbar.Key );
				WriteString( writer, toolbar.Text );
				writer.Write( (int)toolbar.DockedPosition );
				writer.Write( toolbar.DockedRow );
				writer.Write( toolbar.DockedColumn );
				writer.Write( toolbar.IsMainMenuBar );
				writer.Write( toolbar.Visible );
				writer.Write( toolbar.FloatingLocation.X );
				writer.Write( toolbar.FloatingLocation.Y );
				WriteInstances( writer, toolbar.Tools );
			}

			// The ribbon: shown or not, its quick access toolbar, and its tabs with their groups.
			Ribbon ribbon = manager.RibbonIfCreated;
			// The flag tells Load whether a ribbon block follows; a manager whose ribbon was never
			// created writes only false.
			writer.Write( null != ribbon );
			if ( null != ribbon )
			{
				writer.Write( ribbon.Visible );
				WriteInstances( writer, ribbon.QuickAccessToolbar.Tools );
				writer.Write( ribbon.Tabs.Count );
				foreach ( RibbonTab tab in ribbon.Tabs )
				{
					writer.Write( tab.Key );
					writer.Write( tab.Caption );
					writer.Write( tab.Groups.Count );
					foreach ( RibbonGroup group in tab.Groups )
					{
						writer.Write( group.Key );
						writer.Write( group.Caption );
						WriteInstances( writer, group.Tools );
					}
				}
			}

			writer.Flush();
		}

		/// <summary>
		/// Replaces the manager's tools and toolbars with those read from the stream; a stream
		/// of another format throws before the manager is changed.
		/// </summary>
		internal static void Load( UltraToolbarsManager manager, Stream stream )
		{
			// Not disposed, so the caller's stream stays open.
			BinaryReader reader = new BinaryReader( stream );
			string signature;
			try
			{
				// An empty stream ends here and is treated like a wrong signature.
				signature = reader.ReadString();
			}
			catch ( EndOfStreamException )
			{
				signature = null;
			}

			if ( signature != Signature )
				throw new InvalidOperationException( "The stream holds no toolbars manager layout." );

			int version = reader.ReadInt32();
			// Older and equal versions are read; only a later one is refused.
			if ( version > Version )
				throw new InvalidOperationException( "The toolbars manager layout is of a later version (" + version + ")." );

			// From here on the manager is changed. A failure further on, such as an unknown tool
			// type or a stream cut short, leaves it partly loaded.
			manager.Toolbars.Clear();
			manager.Tools.Clear();

			int toolCount = reader.ReadInt32();
			for ( int i = 0; i < toolCount; i++ )
			{
				Guid toolID = new Guid( reader.ReadString() );
				string key = reader.ReadString();
				ToolBase tool = null;
				// There is no break, so if two definitions share an ID, the last one makes the
				// tool.
				foreach ( UltraToolbarsManager.ToolDefinition definition in UltraToolbarsManager.ToolDefinitions )
				{
					if ( definition.ToolID == toolID )
						tool = definition.CreateTool( key );
				}

				if ( null == tool )
					throw new InvalidOperationException( "The layout names a tool type that is not registered: " + toolID );

				manager.Tools.Add( tool );
				SharedProps props = tool.SharedProps;
				props.Caption = ReadString( reader );
				props.Enabled = reader.ReadBoolean();
				props.Visible = reader.ReadBoolean();
				props.Shortcut = (Shortcut)reader.ReadInt32();

				StateButtonTool stateButton = tool as StateButtonTool;
				ListTool list = tool as ListTool;
				if ( null != stateButton )
				{
					// Checked comes first in the stream but is set after OptionSetKey, so it is
					// applied within the tool's option set.
					bool isChecked = reader.ReadBoolean();
					stateButton.OptionSetKey = ReadString( reader );
					stateButton.Checked = isChecked;
				}
				else if ( null != list )
				{
					int itemCount = reader.ReadInt32();
					for ( int j = 0; j < itemCount; j++ )
						list.ListToolItems.Add( reader.ReadString(), ReadString( reader ) );
				}
			}

			// This mirrors the second pass in Save. Menus are visited in the order of
			// manager.Tools, which was rebuilt above in stream order, and only after every root
			// tool has been added.
			foreach ( ToolBase tool in manager.Tools )
			{
				PopupMenuTool menu = tool as PopupMenuTool;
				if ( null != menu )
					ReadInstances( reader, menu.Tools );
			}

			int toolbarCount = reader.ReadInt32();
			for ( int i = 0; i < toolbarCount; i++ )
			{
				UltraToolbar toolbar = new UltraToolbar( reader.ReadString() );
				toolbar.Text = ReadString( reader );
				// Position and visibility are held in locals and set last, after row, column and
				// floating location.
				DockedPosition position = (DockedPosition)reader.ReadInt32();
				toolbar.DockedRow = reader.ReadInt32();
				toolbar.DockedColumn = reader.ReadInt32();
				toolbar.IsMainMenuBar = reader.ReadBoolean();
				bool visible = reader.ReadBoolean();
				// Left-to-right argument evaluation reads X before Y, matching Save.
				toolbar.FloatingLocation = new Point( reader.ReadInt32(), reader.ReadInt32() );
				toolbar.Visible = visible;
				toolbar.DockedPosition = position;
				manager.Toolbars.Add( toolbar );
				ReadInstances( reader, toolbar.Tools );
			}

			Ribbon ribbon = manager.RibbonIfCreated;
			if ( null != ribbon )
			{
				// An existing ribbon is emptied even when the stream holds none; it is then hidden
				// below.
				ribbon.Tabs.Clear();
				ribbon.QuickAccessToolbar.Tools.Clear();
			}

			if ( reader.ReadBoolean() )
			{
				ribbon = manager.Ribbon;
				bool visible = reader.ReadBoolean();
				ReadInstances( reader, ribbon.QuickAccessToolbar.Tools );
				int tabCount = reader.ReadInt32();
				for ( int i = 0; i < tabCount; i++ )
				{
					RibbonTab tab = ribbon.Tabs.Add( reader.ReadString() );
					tab.Caption = reader.ReadString();
					int groupCount = reader.ReadInt32();
					for ( int j = 0; j < groupCount; j++ )
					{
						RibbonGroup group = tab.Groups.Add( reader.ReadString() );
						group.Caption = reader.ReadString();
						ReadInstances( reader, group.Tools );
					}
				}

				ribbon.Visible = visible;
			}
			else if ( null != ribbon )
				ribbon.Visible = false;
		}

		private static void WriteInstances( BinaryWriter writer, ToolsCollection tools )
		{
			writer.Write( tools.Count );
			foreach ( ToolBase tool in tools )
			{
				writer.Write( tool.Key );
				writer.Write( tool.InstanceProps.IsFirstInGroup );
			}
		}

		private static void ReadInstances( BinaryReader reader, ToolsCollection tools )
		{
			int count = reader.ReadInt32();
			for ( int i = 0; i < count; i++ )
			{
				ToolBase instance = tools.AddTool( reader.ReadString() );
				instance.InstanceProps.IsFirstInGroup = reader.ReadBoolean();
			}
		}

		/// <summary>
		/// A flag precedes the string so that null round-trips; BinaryWriter.Write(string) throws
		/// on null.
		/// </summary>
		private static void WriteString( BinaryWriter writer, string value )
		{
			writer.Write( null != value );
			if ( null != value )
				writer.Write( value );
		}

		private static string ReadString( BinaryReader reader )
		{
			return reader.ReadBoolean() ? reader.ReadString() : null;
		}
	}
}
