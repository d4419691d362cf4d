using System;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	#region KeyActionMappings

	/// <summary>
	/// Strongly typed collection of <see cref="KeyActionMapping"/> instance.
	/// </summary>
	public class KeyActionMappings : KeyActionMappingsBase
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the KeyActionMappings class.
		/// </summary>
		public KeyActionMappings()
			: base(10)
		{
		}
		#endregion //Constructor

		#region LoadDefaultMappings
		/// <summary>
		/// Initializes the collection with the default keyboard mappings.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Left and Right appear twice, once with Ctrl disallowed and once with Ctrl required,
			// so the plain arrows and the Ctrl+arrow word moves never both match one keystroke.
			// Insert and Delete likewise split on Shift versus Ctrl.
			KeyActionMapping[] defaultMappings = new KeyActionMapping[]
			{
				#region Default Non-Modifying
				new KeyActionMapping(Keys.Left,		FormattedLinkEditorAction.Left,			0,	0,	SpecialKeys.AltCtrl,	0),
				new KeyActionMapping(Keys.Right,	FormattedLinkEditorAction.Right,		0,	0,	SpecialKeys.AltCtrl,	0),
				new KeyActionMapping(Keys.Left,		FormattedLinkEditorAction.WordLeft,		0,	0,	SpecialKeys.Alt,		SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.Right,	FormattedLinkEditorAction.WordRight,	0,	0,	SpecialKeys.Alt,		SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.Up,		FormattedLinkEditorAction.Up,			0,	0,	SpecialKeys.AltCtrl,	0),
				new KeyActionMapping(Keys.Down,		FormattedLinkEditorAction.Down,			0,	0,	SpecialKeys.AltCtrl,	0),
				new KeyActionMapping(Keys.Home,		FormattedLinkEditorAction.LineBegin,	0,	0,	SpecialKeys.AltCtrl,	0),
				new KeyActionMapping(Keys.End,		FormattedLinkEditorAction.LineEnd,		0,	0,	SpecialKeys.AltCtrl,	0),
				#endregion //Default Non-Modifying

				#region Default Modifying
				new KeyActionMapping(Keys.Delete,		FormattedLinkEditorAction.Delete,			0,	0,	SpecialKeys.All,		0),
				new KeyActionMapping(Keys.Back,			FormattedLinkEditorAction.Backspace,		0,	0,	SpecialKeys.All,		0),
				new KeyActionMapping(Keys.Enter,		FormattedLinkEditorAction.InsertLineBreak,	0,	0,	SpecialKeys.All,		0),
				new KeyActionMapping(Keys.C,			FormattedLinkEditorAction.Copy,				0,					FormattedLinkEditorState.Selected,	0,		SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.X,			FormattedLinkEditorAction.Cut,				0,					FormattedLinkEditorState.Selected,	0,		SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.V,			FormattedLinkEditorAction.Paste,			0,					0,									0,		SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.Insert,		FormattedLinkEditorAction.Copy,				0,					FormattedLinkEditorState.Selected,	SpecialKeys.Shift,	SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.Insert,		FormattedLinkEditorAction.Paste,			0,					0,									SpecialKeys.Ctrl,	SpecialKeys.Shift),
				new KeyActionMapping(Keys.Delete,		FormattedLinkEditorAction.Cut,				0,					FormattedLinkEditorState.Selected,	SpecialKeys.Ctrl,	SpecialKeys.Shift),
				new KeyActionMapping(Keys.B,			FormattedLinkEditorAction.ToggleBold,		0,					0,									SpecialKeys.AltShift,	SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.I,			FormattedLinkEditorAction.ToggleItalics,	0,					0,									SpecialKeys.AltShift,	SpecialKeys.Ctrl),
				new KeyActionMapping(Keys.U,			FormattedLinkEditorAction.ToggleUnderline,	0,					0,									SpecialKeys.AltShift,	SpecialKeys.Ctrl),
				#endregion //Default Modifying
			};

			// Mappings are added in declaration order, so when two entries could match the same
			// key, the earlier one sits ahead in the collection.
			foreach (KeyActionMapping keyMap in defaultMappings)
			{
				this.Add(keyMap);
			}
		}
		#endregion //LoadDefaultMappings

		#region Indexer
		/// <summary>
		/// Indexed property
		/// </summary>
		public new KeyActionMapping this[int index]
		{
			get
			{
				return (KeyActionMapping)this.GetItem(index);
			}
			set
			{
				// The setter writes through List without a cast, so a value of any type can be
				// stored, while the getter casts and will throw on a non-KeyActionMapping item.
				this.List[index] = value;
			}
		}
		#endregion //Indexer

		#region CopyTo
		/// <summary>
		/// Copies the elements of the collection to an array, starting at a particular array index.
		/// </summary>
		/// <param name="array">Array that is the destination of the copied elements. </param>
		/// <param name="arrayIndex">Zero-based index in <paramref name="array"/> at which copying begins. </param>
		/// <exception cref="InvalidOperationException">This method cannot be used with a Multiple Dimension array.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="arrayIndex"/> is less than zero.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="array"/> is null.</exception>
		/// <exception cref="ArgumentException"> The number of elements in the source <see cref="KeyActionMappings"/> is greater than the available space from
		/// <paramref name="arrayIndex"/> to the end of the destination <paramref name="array"/>. </exception>
		public void CopyTo(KeyActionMapping[] array, int arrayIndex)
		{
			base.CopyTo(array, arrayIndex);
		}
		#endregion //CopyTo

		#region CreateActionStateMappingsCollection
		/// <summary>
		/// Override. Returns a strongly typed collection of <see cref="ActionStateMappingsBase"/> instances initialized 
		/// with default state for the editor actions.
		/// </summary>
		/// <returns>A <see cref="ActionStateMappingsCollection"/> instance.</returns>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// The second column is left at zero throughout. The third gives a state for each
			// navigation or deletion action. Copy and Cut share one value, and each Left-type move
			// shares its value with Backspace and DocumentBegin while each Right-type move shares
			// its value with Delete and DocumentEnd.
			ActionStateMapping[] actionStateMappings = new ActionStateMapping[]
			{
				new ActionStateMapping(FormattedLinkEditorAction.Backspace,		0,	4),
				new ActionStateMapping(FormattedLinkEditorAction.Copy,			0,	64),
				new ActionStateMapping(FormattedLinkEditorAction.Cut,			0,	64),
				new ActionStateMapping(FormattedLinkEditorAction.Delete,		0,	8),
				new ActionStateMapping(FormattedLinkEditorAction.DocumentBegin,	0,	4),
				new ActionStateMapping(FormattedLinkEditorAction.DocumentEnd,	0,	8),
				new ActionStateMapping(FormattedLinkEditorAction.Down,			0,	32),
				new ActionStateMapping(FormattedLinkEditorAction.Left,			0,	4),
				new ActionStateMapping(FormattedLinkEditorAction.Right,			0,	8),
				new ActionStateMapping(FormattedLinkEditorAction.Up,			0,	16),
				new ActionStateMapping(FormattedLinkEditorAction.WordLeft,		0,	4),
				new ActionStateMapping(FormattedLinkEditorAction.WordRight,		0,	8),
			};

			// Only the actions listed here get a state mapping. Paste, the formatting toggles and
			// InsertLineBreak are absent.
			return new ActionStateMappingsCollection(actionStateMappings);
		}
		#endregion //CreateActionStateMappingsCollection
	}
	#endregion //KeyActionMappings
}
