using System;
using Infragistics.License;
using Xunit;

namespace Core.Tests
{
	public class LicenseValidatorTests
	{
		[Fact]
		public void NothingRegisteredOnThisMachineGivesNoTrialAndNoRegistration()
		{
			var validator = new LicenseValidator();
			// With nothing stored for this product and version, a fresh Guid gives -1 rather than
			// a count of days left.
			Assert.Equal(-1, validator.DaysRemainingBeforeTimeOut(30, "Fensarix.Win", 18, 2, Guid.NewGuid()));
			string cdKey = null, userName = null, companyName = null;
			Assert.False(validator.GetRegistryInfo("Fensarix.Win", 18, 2, ref cdKey, ref userName, ref companyName));
			Assert.Null(cdKey);
		}
	}
}
