using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Win.Tests
{
	// The X server's real pointer and keys (XTest), so Mono's WinForms gets them as a user's input:
	// with its own mouse-up positions, capture, focus and modifier states.
	internal static class RealInput
	{
		[DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
		[DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
		[DllImport("libX11.so.6")] static extern IntPtr XStringToKeysym(string name);
		[DllImport("libX11.so.6")] static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
		[DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);
		[DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, int isPress, ulong delay);
		[DllImport("libXtst.so.6")] static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, int isPress, ulong delay);

		static IntPtr display;

		static IntPtr Display
		{
			get
			{
				if (display == IntPtr.Zero)
					display = XOpenDisplay(null);
				return display;
			}
		}

		// Runs the message loop for the given time, so the input reaches the controls.
		public static void Pump(int milliseconds = 100)
		{
			var watch = Stopwatch.StartNew();
			do
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(5);
			}
			while (watch.ElapsedMilliseconds < milliseconds);
		}

		public static void MoveTo(Point screen)
		{
			XTestFakeMotionEvent(Display, -1, screen.X, screen.Y, 0);
			XFlush(Display);
			Pump(50);
		}

		// button: 1 left, 2 middle, 3 right
		public static void Press(int button = 1)
		{
			XTestFakeButtonEvent(Display, (uint)button, 1, 0);
			XFlush(Display);
			Pump(50);
		}

		public static void Release(int button = 1)
		{
			XTestFakeButtonEvent(Display, (uint)button, 0, 0);
			XFlush(Display);
			Pump(50);
		}

		public static void Click(Control control, Point client, int button = 1)
		{
			MoveTo(control.PointToScreen(client));
			Press(button);
			Release(button);
			Pump();
		}

		public static void Drag(Point fromScreen, Point toScreen, int steps = 10)
		{
			MoveTo(fromScreen);
			Press();
			for (int i = 1; i <= steps; i++)
				MoveTo(new Point(fromScreen.X + (toScreen.X - fromScreen.X) * i / steps, fromScreen.Y + (toScreen.Y - fromScreen.Y) * i / steps));
			Release();
			Pump();
		}

		// keysym names as X names them: "a", "Return", "Escape", "Tab", "Left", "F2", "Control_L", "Alt_L", "Shift_L", "space"
		public static void KeyDown(string keysym)
		{
			XTestFakeKeyEvent(Display, XKeysymToKeycode(Display, XStringToKeysym(keysym)), 1, 0);
			XFlush(Display);
			Pump(30);
		}

		public static void KeyUp(string keysym)
		{
			XTestFakeKeyEvent(Display, XKeysymToKeycode(Display, XStringToKeysym(keysym)), 0, 0);
			XFlush(Display);
			Pump(30);
		}

		// Presses the keys and releases them in reverse without pumping here, so that a running
		// Application.Run reads them as a user's keys (Mono's DoEvents, which Pump uses, runs no message filters).
		public static void SendKeys(params string[] keysyms)
		{
			foreach (var k in keysyms)
				XTestFakeKeyEvent(Display, XKeysymToKeycode(Display, XStringToKeysym(k)), 1, 0);
			for (int i = keysyms.Length - 1; i >= 0; i--)
				XTestFakeKeyEvent(Display, XKeysymToKeycode(Display, XStringToKeysym(keysyms[i])), 0, 0);
			XFlush(Display);
		}

		// Runs the form in Application.Run, as an application does; its timer takes one step a tick, then closes the form.
		public static void RunSteps(Form form, params Action[] steps)
		{
			int next = 0;
			using (var timer = new Timer { Interval = 200 })
			{
				timer.Tick += delegate
				{
					if (next < steps.Length)
						steps[next++]();
					else
					{
						timer.Stop();
						form.Close();
					}
				};
				form.Shown += delegate { timer.Start(); };
				// Mono raises ApplicationExit as each Application.Run ends; an application's loop ends once, at its exit,
				// so the handlers (the docking indicators' image cache releases its images) are kept from this one
				FieldInfo exit = typeof(Application).GetField("ApplicationExit", BindingFlags.NonPublic | BindingFlags.Static);
				object handlers = exit.GetValue(null);
				exit.SetValue(null, null);
				try { Application.Run(form); }
				finally { exit.SetValue(null, handlers); }
			}
		}

		// Presses the keys in order and releases them in reverse: Keys("Control_L", "s") is Ctrl+S.
		public static void Keys(params string[] keysyms)
		{
			foreach (var k in keysyms)
				KeyDown(k);
			for (int i = keysyms.Length - 1; i >= 0; i--)
				KeyUp(keysyms[i]);
			Pump();
		}
	}
}
