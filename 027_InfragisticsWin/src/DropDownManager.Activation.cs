using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial class DropDownManager
	{
		/// <summary>Whether the application's windows became active or lost the activation.</summary>
		public enum ActivationChangeType
		{
			/// <summary>One of the application's forms became active after none was.</summary>
			Activate,
			/// <summary>None of the application's forms is active any more (another application is).</summary>
			Deactivate,
		}

		/// <summary>The activation change of <see cref="ActivationChanged"/>.</summary>
		public class ActivationChangedEventArgs : EventArgs
		{
			private readonly ActivationChangeType type;

			public ActivationChangedEventArgs( ActivationChangeType type )
			{
				this.type = type;
			}

			/// <summary>Whether the application was activated or deactivated.</summary>
			public ActivationChangeType Type
			{
				get { return this.type; }
			}
		}

		/// <summary>Handles <see cref="ActivationChanged"/>.</summary>
		public delegate void ActivationChangedEventHandler( object sender, ActivationChangedEventArgs e );

		private static ActivationChangedEventHandler activationChanged;
		private static readonly List<Form> activationForms = new List<Form>();
		private static bool applicationActive = true;

		/// <summary>
		/// Occurs when the application loses the activation (none of its open forms is active any more,
		/// as when the user switches to another application) and when one of its forms is activated again.
		/// The forms open when the first handler is added are watched.
		/// </summary>
		public static event ActivationChangedEventHandler ActivationChanged
		{
			add
			{
				bool first = null == activationChanged;
				activationChanged += value;
				if ( first && null != activationChanged )
				{
					applicationActive = null != Form.ActiveForm;
					foreach ( Form form in Application.OpenForms )
					{
						form.Activated += OnActivationFormActivated;
						form.Deactivate += OnActivationFormDeactivate;
						activationForms.Add( form );
					}
				}
			}
			remove
			{
				activationChanged -= value;
				if ( null != activationChanged )
					return;

				foreach ( Form form in activationForms )
				{
					form.Activated -= OnActivationFormActivated;
					form.Deactivate -= OnActivationFormDeactivate;
				}
				activationForms.Clear();
			}
		}

		private static void OnActivationFormActivated( object sender, EventArgs e )
		{
			if ( applicationActive )
				return;

			applicationActive = true;
			RaiseActivationChanged( ActivationChangeType.Activate );
		}

		// Another of the application's forms may be activated right after this one is deactivated: the
		// application lost the activation when no form is active once the activation messages are done.
		private static void OnActivationFormDeactivate( object sender, EventArgs e )
		{
			Form form = (Form)sender;
			MethodInvoker check = delegate
			{
				if ( applicationActive && null == Form.ActiveForm )
				{
					applicationActive = false;
					RaiseActivationChanged( ActivationChangeType.Deactivate );
				}
			};

			if ( form.IsHandleCreated && !form.IsDisposed )
				form.BeginInvoke( check );
			else
				check();
		}

		private static void RaiseActivationChanged( ActivationChangeType type )
		{
			ActivationChangedEventHandler handler = activationChanged;
			if ( null != handler )
				handler( null, new ActivationChangedEventArgs( type ) );
		}
	}
}
