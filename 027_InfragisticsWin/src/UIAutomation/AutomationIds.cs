namespace Infragistics.Win.UIAutomation
{
	/// <summary>The UI automation properties the providers answer for.</summary>
	public enum AutomationPropertyIds
	{
		/// <summary>
		/// The values are implicit and follow declaration order, starting at 0. A member inserted
		/// here shifts the number of every member after it, so anything that stores or compares
		/// these numbers would need to follow. The members are listed alphabetically, except the
		/// two at the end.
		/// </summary>
		AcceleratorKeyPropertyId,
		AccessKeyPropertyId,
		AutomationIdPropertyId,
		ClassNamePropertyId,
		ClickablePointPropertyId,
		ControlTypePropertyId,
		DockPatternDockPositionPropertyId,
		ExpandCollapsePatternExpandCollapseStatePropertyId,
		FrameworkIdPropertyId,
		GridItemPatternColumnPropertyId,
		GridItemPatternColumnSpanPropertyId,
		GridItemPatternContainingGridPropertyId,
		GridItemPatternRowPropertyId,
		GridItemPatternRowSpanPropertyId,
		GridPatternColumnCountPropertyId,
		GridPatternRowCountPropertyId,
		HasKeyboardFocusPropertyId,
		HelpTextPropertyId,
		IsContentElementPropertyId,
		IsControlElementPropertyId,
		IsEnabledPropertyId,
		IsKeyboardFocusablePropertyId,
		IsOffscreenPropertyId,
		IsPasswordPropertyId,
		ItemStatusPropertyId,
		LocalizedControlTypePropertyId,
		MultipleViewPatternCurrentViewPropertyId,
		MultipleViewPatternSupportedViewsPropertyId,
		NamePropertyId,
		OrientationPropertyId,
		RangeValuePatternIsReadOnlyPropertyId,
		RangeValuePatternLargeChangePropertyId,
		RangeValuePatternMaximumPropertyId,
		RangeValuePatternMinimumPropertyId,
		RangeValuePatternSmallChangePropertyId,
		RangeValuePatternValuePropertyId,
		ScrollPatternHorizontalScrollPercentPropertyId,
		ScrollPatternHorizontalViewSizePropertyId,
		ScrollPatternHorizontallyScrollablePropertyId,
		ScrollPatternVerticalScrollPercentPropertyId,
		ScrollPatternVerticalViewSizePropertyId,
		ScrollPatternVerticallyScrollablePropertyId,
		SelectionItemPatternIsSelectedPropertyId,
		SelectionItemPatternSelectionContainerPropertyId,
		SelectionPatternCanSelectMultiplePropertyId,
		SelectionPatternIsSelectionRequiredPropertyId,
		SelectionPatternSelectionPropertyId,
		TableItemPatternColumnHeaderItemsPropertyId,
		TableItemPatternRowHeaderItemsPropertyId,
		TablePatternColumnHeadersPropertyId,
		TablePatternRowHeadersPropertyId,
		TablePatternRowOrColumnMajorPropertyId,
		TogglePatternToggleStatePropertyId,
		TransformPatternCanMovePropertyId,
		TransformPatternCanResizePropertyId,
		TransformPatternCanRotatePropertyId,
		ValuePatternIsReadOnlyPropertyId,
		ValuePatternValuePropertyId,
		WindowPatternCanMaximizePropertyId,
		WindowPatternCanMinimizePropertyId,
		WindowPatternIsModalPropertyId,
		WindowPatternIsTopmostPropertyId,
		WindowPatternWindowInteractionStatePropertyId,
		WindowPatternWindowVisualStatePropertyId,
		/// <summary>The name the editor controls raise for NamePropertyId.</summary>
		Name,
		/// <summary>The name the editor controls raise for TogglePatternToggleStatePropertyId.</summary>
		ToggleToggleState,
	}

	/// <summary>The UI automation control patterns the providers answer for.</summary>
	public enum AutomationPatternIds
	{
		/// <summary>
		/// The values are implicit and follow declaration order from 0, so inserting a member
		/// shifts the value of every later one. Appending keeps the existing numbers.
		/// </summary>
		DockPatternId,
		ExpandCollapsePatternId,
		GridItemPatternId,
		GridPatternId,
		MultipleViewPatternId,
		RangeValuePatternId,
		ScrollPatternId,
		SelectionItemPatternId,
		SelectionPatternId,
		TableItemPatternId,
		TablePatternId,
		TogglePatternId,
		TransformPatternId,
		ValuePatternId,
		WindowPatternId,
	}

	/// <summary>The UI automation events the controls raise.</summary>
	public enum AutomationEventIds
	{
		/// <summary>
		/// This list is not alphabetical, and each value comes from its position. Reordering or
		/// inserting members changes the numbers of the ones below.
		/// </summary>
		AutomationFocusChangedEventId,
		StructureChangedEventId,
		InvokePatternOnInvokedEventId,
		MenuOpenedEventId,
		MenuClosedEventId,
		SelectionItemPatternOnElementSelectedEventId,
	}

	/// <summary>Implemented by the controls that give a UI automation provider.</summary>
	public interface IProvideUIAutomation
	{
		/// <summary>The control's provider.</summary>
		System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider { get; }
	}
}
