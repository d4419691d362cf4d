using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Win.Tests
{
	public class MiscValidatorTests
	{
		[Fact]
		public void ValidatorKeepsTheFocusOnAnEmptyRequiredEditorWithItsErrorImageAndChecksARangeUntilTheInputIsValid()
		{
			using (var form = new Form { ClientSize = new Size(300, 200) })
			using (var validator = new UltraValidator())
			{
				var name = new UltraTextEditor { Bounds = new Rectangle(10, 10, 120, 22) };
				var count = new NumericUpDown { Bounds = new Rectangle(10, 50, 120, 22), Maximum = 100 };
				var other = new TextBox { Bounds = new Rectangle(10, 90, 120, 22) };
				form.Controls.AddRange(new Control[] { name, count, other });
				validator.GetValidationSettings(name).IsRequired = true;
				validator.GetValidationSettings(count).Condition = new RangeCondition(1, 10, typeof(int));
				int errors = 0;
				validator.ValidationError += (s, e) => errors++;
				form.Show();
				form.Activate();

				name.Focus();
				// Leaving the required editor while it is empty fails validation, and the focus
				// stays on it.
				other.Focus();          // leaving the empty required editor
				// Lets the focus change and the validation run before the asserts.
				Application.DoEvents();
				Assert.True(name.ContainsFocus);
				Assert.Equal(1, errors);
				ValidationSettings nameSettings = validator.GetValidationSettings(name);
				Assert.True(nameSettings.IsErrorImageShown);
				Assert.Same(form, nameSettings.ErrorImage.Parent);
				// Right of the editor (10 + 120 = 130) and centred on its height: 10 + 22 / 2,
				// less half the small icon height.
				Assert.Equal(new Point(130, 10 + 11 - SystemInformation.SmallIconSize.Height / 2), nameSettings.ErrorImage.Location);

				name.Text = "Ann";
				other.Focus();
				Application.DoEvents();
				Assert.True(other.Focused);
				Assert.False(nameSettings.IsErrorImageShown);

				count.Value = 50;       // out of the range 1..10
				// This failure raises the second ValidationError; the valid value 7 raises none.
				Assert.False(validator.Validate(count).IsValid);
				Assert.True(validator.GetValidationSettings(count).IsErrorImageShown);
				count.Value = 7;
				Assert.True(validator.Validate(count).IsValid);
				Assert.False(validator.GetValidationSettings(count).IsErrorImageShown);
				Assert.Equal(2, errors);
			}
		}
	}
}
