using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The kind of key message a <see cref="KeyboardHookManager.KeyHook"/> reports.</summary>
	public enum KeyEventType
	{
		/// <summary>A key (or a system key, with Alt) was pressed.</summary>
		KeyDown,
		/// <summary>A key was released.</summary>
		KeyUp,
	}

	/// <summary>How the key message was met: taken from the queue (HC_ACTION) or only looked at (HC_NOREMOVE).</summary>
	public enum HookCode
	{
		/// <summary>The message is being taken from the thread's queue.</summary>
		HC_ACTION = 0,
		/// <summary>The message was only peeked at and stays in the queue.</summary>
		HC_NOREMOVE = 3,
	}

	/// <summary>A key message of the application's thread; set Handled to keep it from its window.</summary>
	public class KeyHookEventArgs : EventArgs
	{
		private readonly KeyEventType eventType;
		private readonly Keys keyCode;
		private readonly Keys keyData;
		private readonly HookCode hookCode;
		private bool handled;

		public KeyHookEventArgs( KeyEventType eventType, Keys keyCode, Keys modifiers, HookCode hookCode )
		{
			this.eventType = eventType;
			this.keyCode = keyCode & Keys.KeyCode;
			this.keyData = this.keyCode | ( modifiers & Keys.Modifiers );
			this.hookCode = hookCode;
		}

		/// <summary>Whether the key went down or up.</summary>
		public KeyEventType EventType
		{
			get { return this.eventType; }
		}

		/// <summary>The key, without modifiers.</summary>
		public Keys KeyCode
		{
			get { return this.keyCode; }
		}

		/// <summary>The key with the modifier keys held.</summary>
		public Keys KeyData
		{
			get { return this.keyData; }
		}

		/// <summary>How the message was met.</summary>
		public HookCode HookCode
		{
			get { return this.hookCode; }
		}

		/// <summary>True when a handler took the key: it goes no further.</summary>
		public bool Handled
		{
			get { return this.handled; }
			set { this.handled = value; }
		}
	}

	/// <summary>Handles <see cref="KeyboardHookManager.KeyHook"/>.</summary>
	public delegate void KeyHookEventHandler( object sender, KeyHookEventArgs e );

	/// <summary>
	/// Reports the key messages of the application's thread to its handlers before any window gets
	/// them (a message filter of the application, added with the first handler and removed with the last).
	/// </summary>
	public static class KeyboardHookManager
	{
		private const int WM_KEYDOWN = 0x100;
		private const int WM_KEYUP = 0x101;
		private const int WM_SYSKEYDOWN = 0x104;
		private const int WM_SYSKEYUP = 0x105;

		private static KeyHookEventHandler keyHook;
		private static KeyMessageFilter filter;

		/// <summary>Occurs for each key down and key up message of the thread; a handler may take the key.</summary>
		public static event KeyHookEventHandler KeyHook
		{
			add
			{
				keyHook += value;
				if ( null == filter && null != keyHook )
				{
					filter = new KeyMessageFilter();
					Application.AddMessageFilter( filter );
				}
			}
			remove
			{
				keyHook -= value;
				if ( null != filter && null == keyHook )
				{
					Application.RemoveMessageFilter( filter );
					filter = null;
				}
			}
		}

		/// <summary>Raises <see cref="KeyHook"/> for the key message; true when a handler took it.</summary>
		internal static bool ProcessKeyMessage( int msg, IntPtr wParam )
		{
			KeyEventType type;
			if ( msg == WM_KEYDOWN || msg == WM_SYSKEYDOWN )
				type = KeyEventType.KeyDown;
			else if ( msg == WM_KEYUP || msg == WM_SYSKEYUP )
				type = KeyEventType.KeyUp;
			else
				return false;

			KeyHookEventHandler handler = keyHook;
			if ( null == handler )
				return false;

			KeyHookEventArgs e = new KeyHookEventArgs( type, (Keys)(int)(long)wParam, Control.ModifierKeys, HookCode.HC_ACTION );
			handler( null, e );
			return e.Handled;
		}

		private class KeyMessageFilter : IMessageFilter
		{
			public bool PreFilterMessage( ref Message m )
			{
				return ProcessKeyMessage( m.Msg, m.WParam );
			}
		}
	}
}
