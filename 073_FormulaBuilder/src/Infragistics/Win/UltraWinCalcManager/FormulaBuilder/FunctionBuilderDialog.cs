using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
	/// <summary>
	/// Asks for the arguments of a function the formula builder inserts: the function's name and
	/// description, a box per argument (named from the function's argument list), OK and Cancel.
	/// On OK, <see cref="Function"/> is the call with the arguments given.
	/// </summary>
	internal class FunctionBuilderDialog : Form
	{
		private const int MaxArgumentBoxes = 8;

		private readonly IFormulaBuilderDialogInfo info;
		private readonly object function;
		private readonly List<TextBox> argumentBoxes = new List<TextBox>();

		internal FunctionBuilderDialog( IFormulaBuilderDialogInfo info, object function )
		{
			this.info = info;
			this.function = function;

			string name = info.GetFunctionName( function );
			int minArgs = info.GetFunctionMinArgs( function );
			int maxArgs = info.GetFunctionMaxArgs( function );
			// int.MaxValue marks an open-ended argument list. Such a list gets its minimum (at
			// least 1) plus two spare boxes, and no function gets more than 8. For example: min 2
			// open-ended gives 4, max 12 gives 8, max 0 gives none.
			int boxes = Math.Min( MaxArgumentBoxes, maxArgs == int.MaxValue ? Math.Max( minArgs, 1 ) + 2 : maxArgs );
			// A missing name list falls back to "Argument n" labels, and a missing descriptor list
			// leaves the boxes without descriptions.
			string[] argNames = info.GetFunctionArgList( function ) ?? new string[0];
			string[] argDescriptors = info.GetFunctionArgDescriptors( function ) ?? new string[0];

			this.Text = name;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;

			TableLayoutPanel layout = new TableLayoutPanel();
			layout.ColumnCount = 2;
			layout.AutoSize = true;
			layout.Dock = DockStyle.Fill;
			layout.Padding = new Padding( 8 );

			Label nameLabel = new Label();
			nameLabel.AutoSize = true;
			nameLabel.Font = new Font( this.Font, FontStyle.Bold );
			nameLabel.Text = name;
			layout.Controls.Add( nameLabel );
			layout.SetColumnSpan( nameLabel, 2 );

			Label descriptionLabel = new Label();
			descriptionLabel.AutoSize = true;
			// Height 0 leaves the height free, so a long description wraps at 360 pixels.
			descriptionLabel.MaximumSize = new Size( 360, 0 );
			descriptionLabel.Text = info.GetFunctionDescription( function );
			layout.Controls.Add( descriptionLabel );
			layout.SetColumnSpan( descriptionLabel, 2 );

			for ( int i = 0; i < boxes; i++ )
			{
				Label argLabel = new Label();
				argLabel.AutoSize = true;
				argLabel.Anchor = AnchorStyles.Left;
				// The first minArgs arguments are marked with " *".
				argLabel.Text = ( i < argNames.Length ? argNames[ i ] : "Argument " + ( i + 1 ) ) + ( i < minArgs ? " *" : string.Empty );
				layout.Controls.Add( argLabel );

				TextBox box = new TextBox();
				box.Width = 220;
				if ( i < argDescriptors.Length )
					box.AccessibleDescription = argDescriptors[ i ];
				layout.Controls.Add( box );
				this.argumentBoxes.Add( box );
			}

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.AutoSize = true;
			// With right-to-left flow, Cancel is added first and so sits at the far right, with OK
			// to its left.
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Fill;
			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			buttons.Controls.Add( cancelButton );
			buttons.Controls.Add( okButton );
			layout.Controls.Add( buttons );
			layout.SetColumnSpan( buttons, 2 );

			// Enter presses OK and Escape presses Cancel.
			this.AcceptButton = okButton;
			this.CancelButton = cancelButton;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add( layout );
		}

		/// <summary>The function's call with the arguments given: the empty ones at the end are left out.</summary>
		public string Function
		{
			get
			{
				int count = this.argumentBoxes.Count;
				// Only the trailing empty boxes are dropped; empty boxes between filled ones stay
				// as empty arguments. For example, "a", "", "c", "" gives "(a, , c)".
				while ( count > 0 && this.argumentBoxes[ count - 1 ].Text.Trim().Length == 0 )
					count--;

				List<string> args = new List<string>();
				for ( int i = 0; i < count; i++ )
					args.Add( this.argumentBoxes[ i ].Text.Trim() );

				// The call comes back with one space before and after it.
				return " " + this.info.GetFunctionName( this.function ) + "(" + string.Join( ", ", args.ToArray() ) + ") ";
			}
		}

		/// <summary>The argument boxes, in order.</summary>
		internal IList<TextBox> ArgumentBoxes
		{
			get { return this.argumentBoxes; }
		}
	}
}
