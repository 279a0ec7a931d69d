using System;
using System.ComponentModel;

namespace Pelvatra.PowerTouch
{
	/// <summary>
	/// The trial licence of PowerButtonDemo: valid while the trial kept in the registry
	/// (Module.CheckLicense) has days left. The trial starts at the first use at run time.
	/// </summary>
	public class PowerButtonRegLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			int nDaysLeft = 0;
			if (Module.CheckLicense(ref nDaysLeft, true))
			{
				return new TrialLicense(type.FullName, nDaysLeft);
			}
			if (allowExceptions)
			{
				throw new LicenseException(type, instance, "The trial period of " + type.Name + " is over.");
			}
			return null;
		}

		private class TrialLicense : License
		{
			private readonly string m_strKey;

			public TrialLicense(string strType, int nDaysLeft)
			{
				m_strKey = strType + ";trial;" + nDaysLeft;
			}

			public override string LicenseKey
			{
				get { return m_strKey; }
			}

			public override void Dispose()
			{
			}
		}
	}
}
