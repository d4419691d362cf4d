using System;
using System.Globalization;
using Infragistics.Win.UltraWinMaskedEdit;
using Xunit;

namespace Win.Tests
{
	public class MaskedEditTests
	{
		private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

		[Fact]
		public void MaskAppliesInputAsTheMaskModeSays()
		{
			var pm = new ParsedMask("(###) ###-####", Invariant);

			Assert.Equal("(555) 123-4567", pm.ApplyMask("5551234567", MaskMode.IncludeLiterals, '_', ' '));
			Assert.Equal("5551234567", pm.ApplyMask("(555) 123-4567", MaskMode.Raw, '_', ' '));
			Assert.Equal("(555) 12_-____", pm.ApplyMask("55512", MaskMode.IncludeBoth, '_', ' '));
		}

		[Fact]
		public void InputCharactersAreMatchedPositionBySection()
		{
			var phone = new ParsedMask("(###) ###-####", Invariant);
			int matched;

			// A letter is no digit: the match ends there.
			Assert.Equal("(55_) ___-____", phone.ApplyMask("55a1234567", MaskMode.IncludeBoth, '_', ' ', out matched));
			Assert.Equal(2, matched);

			// Prompt and pad characters hold an empty place; the other modes leave prompts or literals out.
			Assert.Equal("5_5_______", phone.ApplyMask("5_5", MaskMode.IncludePromptChars, '_', ' '));
			Assert.Equal("(5 5)    -    ", phone.ApplyMask("5 5", MaskMode.IncludeLiteralsWithPadding, '_', ' '));

			// A character that does not fit moves on to the next section that takes it; '>' upper-cases,
			// '\' makes a mask character a literal.
			var code = new ParsedMask(">??-a\\#", Invariant);
			Assert.Equal("AB-X#", code.ApplyMask("ab-x#", MaskMode.IncludeLiterals, '_', ' '));
			Assert.Equal("__-1#", code.ApplyMask("1", MaskMode.IncludeBoth, '_', ' '));
		}

		[Fact]
		public void NumberSectionsFillFromTheRightAndPadTheFraction()
		{
			var amount = new ParsedMask("nnn.nn", Invariant);
			Assert.Equal("12.50", amount.ApplyMask("12.5", MaskMode.IncludeLiterals, '_', ' '));
			Assert.Equal("_12.50", amount.ApplyMask("12.5", MaskMode.IncludeBoth, '_', ' '));

			// The thousands separator is part of the content only where literals are.
			var grouped = new ParsedMask("n,nnn", Invariant);
			grouped.ApplyMask("1234", MaskMode.Raw, '_', ' ');
			var number = (NumberSection)grouped.Sections[0];
			Assert.Equal("1,234", number.GetPromptString(MaskMode.IncludeLiterals));
			Assert.Equal("1234", number.GetPromptString(MaskMode.Raw));
		}

		[Fact]
		public void StepsStayWithinMinAndMax()
		{
			var pm = new ParsedMask("mm/dd/yyyy", Invariant);
			var month = (MonthSection)pm.Sections[0];

			// An empty section steps to the nearest end of its range.
			Assert.True(month.increaseValue());
			Assert.Equal("01", month.GetPromptString(MaskMode.Raw));
			Assert.False(month.decreaseValue());
			Assert.Equal("01", month.GetPromptString(MaskMode.Raw));

			pm.ApplyMask("12", MaskMode.Raw, '_', ' ');
			Assert.False(month.increaseValue());
			Assert.Equal("12", month.GetPromptString(MaskMode.Raw));

			month.EraseAll();
			Assert.True(month.decreaseValue());
			Assert.Equal("12", month.GetPromptString(MaskMode.Raw));
		}

		[Fact]
		public void DateAndTimeSectionsCheckTheirValues()
		{
			string day = "07";
			Assert.True(new DaySection().ValidateString(ref day));
			Assert.Equal("7", day);
			day = "32";
			Assert.False(new DaySection().ValidateString(ref day));
			day = "+5";
			Assert.False(new DaySection().ValidateString(ref day));

			var date = new ParsedMask("mm/dd/yyyy", Invariant);
			date.ApplyMask("13/31/2024", MaskMode.Raw, '_', ' ');
			Assert.False(((MonthSection)date.Sections[0]).ValidateSection());
			Assert.True(((DaySection)date.Sections[2]).ValidateSection());

			// "mm" after the hour is the minutes; "tt" makes the hour a 12 hour one.
			var time24 = new ParsedMask("hh:mm", Invariant);
			time24.ApplyMask("23:15", MaskMode.Raw, '_', ' ');
			Assert.True(((HourSection)time24.Sections[0]).ValidateSection());
			Assert.True(((MinuteSection)time24.Sections[2]).ValidateSection());

			var time12 = new ParsedMask("hh:mm tt", Invariant);
			Assert.Equal("11:15 PM", time12.ApplyMask("11:15 PM", MaskMode.IncludeLiterals, '_', ' '));
			Assert.Equal("11:15 P_", time12.ApplyMask("11:15 PX", MaskMode.IncludeBoth, '_', ' '));
			var ampm = (AMPMSection)time12.Sections[4];
			ampm.toggleValue();
			Assert.Equal("AM", ampm.GetPromptString(MaskMode.Raw));
			time12.ApplyMask("23:15 PM", MaskMode.Raw, '_', ' ');
			Assert.False(((HourSection)time12.Sections[0]).ValidateSection());
		}

		[Fact]
		public void TypedDigitsMustKeepTheDayValid()
		{
			var day = (DaySection)new ParsedMask("dd", Invariant).Sections[0];

			Assert.True(day.TypeCharRight(1, '3'));
			Assert.False(day.CanTypeCharAt(1, '5'));
			Assert.False(day.CanTypeCharAt(1, 'x'));
			Assert.True(day.TypeCharRight(1, '1'));
			Assert.Equal("31", day.GetPromptString(MaskMode.Raw));

			// A full section takes no more digits.
			Assert.False(day.CanTypeCharAt(1, '1'));
		}

		[Fact]
		public void AFractionPartTakesDigitsUntilItIsFull()
		{
			var fraction = new FractionPart(2);

			Assert.True(fraction.TypeCharRight(1, '0'));
			Assert.True(fraction.TypeCharRight(1, '5'));
			Assert.Equal("05", fraction.GetPromptString(MaskMode.Raw));

			// Past a leading '0' a digit is taken when the value stays in range.
			Assert.True(fraction.TypeCharRight(1, '7'));
			Assert.Equal("57", fraction.GetPromptString(MaskMode.Raw));
			Assert.False(fraction.CanTypeCharAt(1, '1'));
		}

		[Fact]
		public void DisplayCharChangesReachTheSectionWithTheirTrace()
		{
			var day = new ParsedMask("dd", Invariant).Sections[0];
			Infragistics.Shared.PropChangeInfo seen = null;
			day.SubObjectPropChanged += info => seen = info;

			day.DisplayChars[0].Appearance = new Infragistics.Win.Appearance();

			Assert.Equal(PropertyIds.DisplayChars, seen.PropId);
			Assert.NotNull(seen.FindPropId(PropertyIds.Appearance));
		}

		[Fact]
		public void MasksThatCanNotBeParsedThrow()
		{
			Assert.Throws<ArgumentException>(() => new ParsedMask(""));
			Assert.Throws<ArgumentException>(() => new ParsedMask("##\\"));
		}
	}
}
