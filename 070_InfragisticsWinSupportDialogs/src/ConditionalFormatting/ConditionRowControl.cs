using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	using ToolTip = System.Windows.Forms.ToolTip;

	/// <summary>
	/// A condition of the conditions dialog as its grid's cell shows and edits it: the operator,
	/// the compare value (or a formula), the style a matching value takes, and buttons that delete
	/// the condition or add one to a group. The editing instance writes each change to its
	/// <see cref="SuperCondition"/>.
	/// </summary>
	internal class ConditionRowControl : UserControl, IStyleSelectorOwner
	{
		private ConditionManager conditionManager;
		private bool isEditingControl;
		private SuperCondition superCondition;
		private bool loading;
		private UltraComboEditor operatorCombo;
		private UltraTextEditor valueEditor;
		private StyleSelectorDropDownButton styleButton;
		private UltraButton addButton;
		private UltraButton deleteButton;
		private ToolTip toolTip;
		private Point pressPoint;

		/// <summary>Raised when the delete button is clicked.</summary>
		internal event EventHandler DeleteButtonClick;

		/// <summary>Raised when the button adding a condition to the group is clicked.</summary>
		internal event EventHandler AddNewConditionButtonClick;

		/// <summary>A row for the manager's conditions; the editing one edits, the other only shows.</summary>
		internal ConditionRowControl( ConditionManager conditionManager, bool isEditingControl )
		{
			this.conditionManager = conditionManager;
			this.isEditingControl = isEditingControl;
			this.BackColor = SystemColors.Window;
			this.Size = new Size( 420, 27 );

			this.operatorCombo = new UltraComboEditor();
			this.operatorCombo.Name = "operatorCombo";
			this.operatorCombo.DropDownStyle = DropDownStyle.DropDownList;
			this.operatorCombo.SetBounds( 2, 3, 140, 21 );
			foreach ( ConditionOperator op in Enum.GetValues( typeof( ConditionOperator ) ) )
				this.operatorCombo.Items.Add( op, SR.GetString( "ConditionalFormatting_Operator_" + op ) );

			this.valueEditor = new UltraTextEditor();
			this.valueEditor.Name = "OperatorConditionValueEditor";
			this.valueEditor.SetBounds( 146, 3, 140, 21 );

			this.styleButton = new StyleSelectorDropDownButton( null != conditionManager ? conditionManager.StyleAppearancesManager : new StyleAppearancesManager() );
			this.styleButton.Name = "styleButton";
			this.styleButton.Text = SR.GetString( "ConditionalFormatting_ConditionRowControl_StyleButtonText" );
			this.styleButton.SetBounds( 290, 2, 80, 23 );

			this.addButton = new UltraButton();
			this.addButton.Name = "addButton";
			this.addButton.Text = "+";
			this.addButton.SetBounds( 372, 2, 23, 23 );

			this.deleteButton = new UltraButton();
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Text = "X";
			this.deleteButton.SetBounds( 396, 2, 23, 23 );

			this.Controls.AddRange( new Control[] { this.operatorCombo, this.valueEditor, this.styleButton, this.addButton, this.deleteButton } );

			if ( isEditingControl )
			{
				this.operatorCombo.ValueChanged += new EventHandler( this.OnOperatorChanged );
				this.valueEditor.ValueChanged += new EventHandler( this.OnValueChanged );
				this.styleButton.SelectedStyleChanged += new EventHandler( this.OnStyleChanged );
				this.addButton.Click += new EventHandler( this.OnAddButtonClick );
				this.deleteButton.Click += new EventHandler( this.OnDeleteButtonClick );
				if ( null != conditionManager && null != conditionManager.Validator )
					conditionManager.Validator.GetValidationSettings( this.valueEditor ).IsRequired = true;
			}
		}

		/// <summary>The condition shown; the editing instance writes its changes to it.</summary>
		public SuperCondition SuperCondition
		{
			get { return this.superCondition; }
			set
			{
				this.superCondition = value;
				this.loading = true;
				try
				{
					bool isOperator = null == value || value.ConditionType == ConditionType.Operator;
					this.operatorCombo.Visible = isOperator;
					this.addButton.Visible = null != value && value.ConditionType == ConditionType.ConditionGroup;
					this.valueEditor.Visible = null == value || value.ConditionType != ConditionType.ConditionGroup;
					if ( null != value )
					{
						this.operatorCombo.Value = value.ConditionOperator;
						object text = isOperator ? value.CompareValue : value.Formula;
						this.valueEditor.Value = null != text ? text.ToString() : string.Empty;
						this.styleButton.SelectedStyle = value.Appearance;
					}
					this.SetValidationStatus( null == value || null == this.conditionManager || value.IsValid( this.conditionManager.DataType ) );
				}
				finally
				{
					this.loading = false;
				}
			}
		}

		/// <summary>Shows the value editor in the error colour when the value is not valid.</summary>
		internal void SetValidationStatus( bool? isValid )
		{
			this.valueEditor.Appearance.BackColor = false == isValid ? Color.MistyRose : Color.Empty;
			this.valueEditor.Invalidate();
		}

		/// <summary>Tells that formula conditions need a calc manager.</summary>
		internal void ShowCalcManagerRequiredToolTip()
		{
			if ( null == this.toolTip )
				this.toolTip = new ToolTip();
			this.toolTip.Show( SR.GetString( "ConditionalFormatting_CalcManagerRequired" ), this.valueEditor, 0, this.valueEditor.Height, 3000 );
		}

		/// <summary>Focuses the value editor or the button adding a condition.</summary>
		internal void SetFocusToControl( ControlToFocus controlToFocus )
		{
			if ( controlToFocus == ControlToFocus.NewConditionButton && this.addButton.Visible )
				this.addButton.Focus();
			else
				this.valueEditor.Focus();
		}

		/// <summary>Dragging the row by its free area moves the condition to another place among its siblings.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );
			if ( this.isEditingControl && e.Button == MouseButtons.Left && null != this.conditionManager && !this.conditionManager.IsDragging
				&& ( Math.Abs( e.X - this.pressPoint.X ) > SystemInformation.DragSize.Width || Math.Abs( e.Y - this.pressPoint.Y ) > SystemInformation.DragSize.Height ) )
				this.conditionManager.DragStart();
		}

		/// <summary>Where a drag would start.</summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );
			this.pressPoint = e.Location;
		}

		private void OnOperatorChanged( object sender, EventArgs e )
		{
			if ( this.loading || null == this.superCondition || !( this.operatorCombo.Value is ConditionOperator ) )
				return;
			this.superCondition.ConditionOperator = (ConditionOperator)this.operatorCombo.Value;
			this.OnConditionChanged();
		}

		private void OnValueChanged( object sender, EventArgs e )
		{
			if ( this.loading || null == this.superCondition )
				return;
			string text = null != this.valueEditor.Value ? this.valueEditor.Value.ToString() : string.Empty;
			if ( this.superCondition.ConditionType == ConditionType.Formula )
				this.superCondition.Formula = text;
			else
				this.superCondition.CompareValue = text;
			this.OnConditionChanged();
		}

		private void OnStyleChanged( object sender, EventArgs e )
		{
			if ( this.loading || null == this.superCondition )
				return;
			this.superCondition.Appearance = this.styleButton.SelectedStyle;
			this.OnConditionChanged();
		}

		/// <summary>Validates the value and updates the preview after a change.</summary>
		private void OnConditionChanged()
		{
			if ( null != this.conditionManager )
			{
				if ( null != this.conditionManager.Validator )
					this.conditionManager.Validator.Validate( this.valueEditor );
				this.conditionManager.UpdateConditionPreview();
			}
		}

		private void OnAddButtonClick( object sender, EventArgs e )
		{
			if ( null != this.AddNewConditionButtonClick )
				this.AddNewConditionButtonClick( this, EventArgs.Empty );
		}

		private void OnDeleteButtonClick( object sender, EventArgs e )
		{
			if ( null != this.DeleteButtonClick )
				this.DeleteButtonClick( this, EventArgs.Empty );
		}

		string IStyleSelectorOwner.GetStringRepresentation()
		{
			return null != this.superCondition && null != this.superCondition.CompareValue ? this.superCondition.CompareValue.ToString() : string.Empty;
		}

		string IStyleSelectorOwner.GetConditionType()
		{
			return null != this.superCondition ? this.superCondition.ConditionType.ToString() : string.Empty;
		}

		/// <summary>Releases the tool tip.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.toolTip )
			{
				this.toolTip.Dispose();
				this.toolTip = null;
			}
			base.Dispose( disposing );
		}
	}
}
