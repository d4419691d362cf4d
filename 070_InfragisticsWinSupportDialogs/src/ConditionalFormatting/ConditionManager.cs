using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.SupportDialogs.ConditionalFormatting
{
	/// <summary>
	/// The model of the conditions dialog for a grid column: the conditions as a list of
	/// <see cref="SuperCondition"/>s, whether all matching conditions apply, moving the active
	/// condition, the preview text and turning the conditions back into the column's
	/// <see cref="ConditionValueAppearance"/>.
	/// </summary>
	internal class ConditionManager : IDisposable
	{
		private static AppearanceBase activeRowAppearance;
		private static AppearanceBase inActiveRowAppearance;

		private UltraGridColumn associatedGridColumn;
		private ConditionValueAppearanceForm form;
		private UltraValidator validator;
		private bool displayWarningsWhenNoCalcManagerPresent;
		private IConditionValueAppearanceFormInfo formInfo;
		private BindingList<SuperCondition> rootConditionList = new BindingList<SuperCondition>();
		private bool applyAllMatchingConditions = true;
		private ValueList logicalOperatorValueList;
		private StyleAppearancesManager styleAppearancesManager = new StyleAppearancesManager();
		private UltraGridRow dragRow;

		/// <summary>The model for the column's conditions, edited in the form.</summary>
		internal ConditionManager( UltraGridColumn column, ConditionValueAppearanceForm form, UltraValidator validator, bool displayWarningsWhenNoCalcManagerPresent, IConditionValueAppearanceFormInfo formInfo )
		{
			this.associatedGridColumn = column;
			this.form = form;
			this.validator = validator;
			this.displayWarningsWhenNoCalcManagerPresent = displayWarningsWhenNoCalcManagerPresent;
			this.formInfo = formInfo;
		}

		/// <summary>The back colour of the active condition's row.</summary>
		internal static AppearanceBase ActiveRowAppearance
		{
			get
			{
				if ( null == activeRowAppearance )
				{
					Appearance appearance = new Appearance();
					appearance.BackColor = Color.FromArgb( 221, 235, 247 );
					appearance.BorderColor = SystemColors.ActiveBorder;
					activeRowAppearance = appearance;
				}
				return activeRowAppearance;
			}
		}

		/// <summary>The back colour of the other conditions' rows.</summary>
		internal static AppearanceBase InActiveRowAppearance
		{
			get
			{
				if ( null == inActiveRowAppearance )
				{
					Appearance appearance = new Appearance();
					appearance.BackColor = SystemColors.Window;
					appearance.BorderColor = SystemColors.ActiveBorder;
					inActiveRowAppearance = appearance;
				}
				return inActiveRowAppearance;
			}
		}

		/// <summary>A condition for each condition-appearance pair of the appearance.</summary>
		internal static BindingList<SuperCondition> CreateConditionWrapperList( ConditionValueAppearance conditionValueAppearance )
		{
			BindingList<SuperCondition> list = new BindingList<SuperCondition>();
			if ( null != conditionValueAppearance )
			{
				for ( int i = 0; i < conditionValueAppearance.Count; i++ )
					list.Add( new SuperCondition( conditionValueAppearance[ i ], true ) );
			}
			return list;
		}

		/// <summary>The top-level conditions (the dialog grid's rows).</summary>
		internal BindingList<SuperCondition> RootConditionList
		{
			get { return this.rootConditionList; }
			set { this.rootConditionList = null != value ? value : new BindingList<SuperCondition>(); }
		}

		/// <summary>Whether every matching top-level condition gives its appearance (else only the first).</summary>
		internal bool ApplyAllMatchingConditions
		{
			get { return this.applyAllMatchingConditions; }
			set { this.applyAllMatchingConditions = value; }
		}

		/// <summary>The column whose conditions are edited.</summary>
		internal UltraGridColumn AssociatedGridColumn
		{
			get { return this.associatedGridColumn; }
		}

		/// <summary>The type of the column's values, which compare values are converted to.</summary>
		internal Type DataType
		{
			get { return null != this.associatedGridColumn ? this.associatedGridColumn.DataType : typeof( object ); }
		}

		/// <summary>The validator the condition editors register with.</summary>
		internal UltraValidator Validator
		{
			get { return this.validator; }
		}

		/// <summary>The styles the condition rows' style selectors offer.</summary>
		internal StyleAppearancesManager StyleAppearancesManager
		{
			get { return this.styleAppearancesManager; }
		}

		/// <summary>Whether formula conditions warn that no calc manager evaluates them.</summary>
		internal bool DisplayWarningsWhenNoCalcManagerPresent
		{
			get { return this.displayWarningsWhenNoCalcManagerPresent; }
		}

		/// <summary>The And/Or choices: true for all conditions, false for any.</summary>
		internal ValueList LogicalOperatorValueList
		{
			get
			{
				if ( null == this.logicalOperatorValueList )
				{
					this.logicalOperatorValueList = new ValueList();
					this.logicalOperatorValueList.ValueListItems.Add( true, SR.GetString( "ConditionalFormatting_LogicalOperator_All" ) );
					this.logicalOperatorValueList.ValueListItems.Add( false, SR.GetString( "ConditionalFormatting_LogicalOperator_Any" ) );
				}
				return this.logicalOperatorValueList;
			}
		}

		/// <summary>The arrow drawn in the control's fore colour.</summary>
		internal Image GetImage( ColorizedImage image, Control control )
		{
			Bitmap bitmap = new Bitmap( 9, 9 );
			using ( Graphics g = Graphics.FromImage( bitmap ) )
			using ( Brush brush = new SolidBrush( null != control ? control.ForeColor : SystemColors.ControlText ) )
			{
				g.SmoothingMode = SmoothingMode.None;
				Point[] points = image == ColorizedImage.UpArrow
					? new Point[] { new Point( 0, 6 ), new Point( 8, 6 ), new Point( 4, 2 ) }
					: new Point[] { new Point( 0, 2 ), new Point( 8, 2 ), new Point( 4, 6 ) };
				g.FillPolygon( brush, points );
			}
			return bitmap;
		}

		#region Moving

		private UltraGridRow ActiveRow
		{
			get { return null != this.form ? this.form.ActiveRow : null; }
		}

		private static IBindingList ListOf( UltraGridRow row )
		{
			return null != row.ParentRow ? ( (SuperCondition)row.ParentRow.ListObject ).ChildConditions : (IBindingList)row.ParentCollection.List;
		}

		/// <summary>Whether the active condition has one before it at its level.</summary>
		internal bool CanMoveActiveRowUp()
		{
			UltraGridRow row = this.ActiveRow;
			return null != row && ListOf( row ).IndexOf( row.ListObject ) > 0;
		}

		/// <summary>Whether the active condition has one after it at its level.</summary>
		internal bool CanMoveActiveRowDown()
		{
			UltraGridRow row = this.ActiveRow;
			if ( null == row )
				return false;
			IBindingList list = ListOf( row );
			int index = list.IndexOf( row.ListObject );
			return index >= 0 && index < list.Count - 1;
		}

		/// <summary>Moves the active condition before the one before it.</summary>
		internal void MoveActiveRowUp()
		{
			if ( this.CanMoveActiveRowUp() )
				this.Move( this.ActiveRow, -1 );
		}

		/// <summary>Moves the active condition after the one after it.</summary>
		internal void MoveActiveRowDown()
		{
			if ( this.CanMoveActiveRowDown() )
				this.Move( this.ActiveRow, 1 );
		}

		private void Move( UltraGridRow row, int offset )
		{
			// The editing control leaves the cell, which moves.
			this.form.Grid.ExitEditMode( true );
			IBindingList list = ListOf( row );
			object item = row.ListObject;
			int index = list.IndexOf( item );
			list.RemoveAt( index );
			list.Insert( index + offset, item );
			row.Activate();
		}

		#endregion Moving

		#region Dragging

		/// <summary>Whether a condition is being dragged to another place.</summary>
		internal bool IsDragging
		{
			get { return null != this.dragRow; }
		}

		/// <summary>
		/// Starts dragging the active condition (from its row control) with the dialog's grid as
		/// the drag source, whose drag events the form handles to move it.
		/// </summary>
		internal void DragStart()
		{
			UltraGridRow row = this.ActiveRow;
			if ( null == row || null == this.form )
				return;
			this.dragRow = row;
			try
			{
				this.form.Grid.DoDragDrop( row.ListObject, DragDropEffects.Move );
			}
			finally
			{
				this.dragRow = null;
			}
		}

		/// <summary>Whether the condition dragged can be dropped at the screen point (over a row of its level).</summary>
		internal bool DragMove( Point screenPoint )
		{
			return null != this.GetDropRow( screenPoint );
		}

		/// <summary>Ends the drag; unless cancelled, the condition moves to the row under the mouse.</summary>
		internal void DragEnd( bool cancel )
		{
			UltraGridRow row = this.dragRow;
			this.dragRow = null;
			if ( cancel || null == row )
				return;
			this.form.Grid.ExitEditMode( true );
			UltraGridRow target = this.GetDropRow( Control.MousePosition );
			if ( null == target )
				return;
			IBindingList list = ListOf( row );
			object item = row.ListObject;
			list.Remove( item );
			list.Insert( list.IndexOf( target.ListObject ) + ( target.Index >= row.Index ? 1 : 0 ), item );
			row.Activate();
			this.UpdateConditionPreview();
		}

		private UltraGridRow GetDropRow( Point screenPoint )
		{
			if ( null == this.dragRow || null == this.form )
				return null;
			UltraGrid grid = this.form.Grid;
			UIElement element = grid.DisplayLayout.UIElement.ElementFromPoint( grid.PointToClient( screenPoint ) );
			UltraGridRow target = null != element ? element.GetContext( typeof( UltraGridRow ), true ) as UltraGridRow : null;
			return null != target && target != this.dragRow && target.ParentCollection == this.dragRow.ParentCollection ? target : null;
		}

		#endregion Dragging

		/// <summary>Shows the conditions as text under the grid.</summary>
		internal void UpdateConditionPreview()
		{
			if ( null == this.form || null == this.form.ConditionPreviewFormattedLinkLabel )
				return;
			this.form.ConditionPreviewFormattedLinkLabel.Text = this.form.CreateConditionPreviewString();
		}

		/// <summary>Whether every condition can be made (each has a fitting value or formula).</summary>
		internal bool AreAllConditionsValid()
		{
			Type dataType = this.DataType;
			foreach ( SuperCondition condition in this.rootConditionList )
			{
				if ( !condition.IsValid( dataType ) )
					return false;
			}
			return true;
		}

		/// <summary>
		/// Writes the conditions into the edited appearance: each top-level condition with its
		/// appearance. When only the first matching condition applies, each condition also
		/// requires that none before it matches.
		/// </summary>
		internal void UpdateConditionValueAppearance()
		{
			this.formInfo.ResetConditionValueAppearance();
			ConditionValueAppearance conditionValueAppearance = this.formInfo.ConditionValueAppearance;
			Type dataType = this.DataType;
			System.Collections.Generic.List<ICondition> before = new System.Collections.Generic.List<ICondition>();
			foreach ( SuperCondition superCondition in this.rootConditionList )
			{
				ICondition condition = superCondition.CreateCondition( dataType );
				ICondition applied = condition;
				if ( !this.applyAllMatchingConditions && before.Count > 0 )
				{
					ConditionGroupCondition first = new ConditionGroupCondition( true );
					first.Conditions.Add( condition );
					foreach ( ICondition earlier in before )
						first.Conditions.Add( new ComplementCondition( (ICondition)earlier.Clone() ) );
					applied = first;
				}
				before.Add( condition );
				conditionValueAppearance.Add( applied, null != superCondition.Appearance ? (AppearanceBase)superCondition.Appearance.Clone() : new Appearance() );
			}
		}

		/// <summary>Lets the form go.</summary>
		public void Dispose()
		{
			this.dragRow = null;
			this.form = null;
		}
	}
}
