using System.Drawing;
using System.Windows.Forms;

namespace Pelvatra.PowerTouch
{
	/// <summary>
	/// The modal dialog of the trial: tells the days left, or for -1 that the trial is over.
	/// The validation flag is set until the dialog has been validated once; only the first check
	/// may start the trial.
	/// </summary>
	public class PelvatraDemoDialog : Form
	{
		private readonly Label m_lblMessage;
		private bool m_bValidationFlag = true;

		public PelvatraDemoDialog()
		{
			Text = "PowerButtonDemo";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(300, 100);

			m_lblMessage = new Label();
			m_lblMessage.SetBounds(12, 12, 276, 44);
			Button btnOk = new Button();
			btnOk.Text = "OK";
			btnOk.DialogResult = DialogResult.OK;
			btnOk.SetBounds(213, 64, 75, 24);
			Controls.Add(m_lblMessage);
			Controls.Add(btnOk);
			AcceptButton = btnOk;
			SetDaysCount(0);
		}

		public bool GetValidationFlag()
		{
			return m_bValidationFlag;
		}

		public void ResetValidationFlat()
		{
			m_bValidationFlag = false;
		}

		public void SetDaysCount(int nDaysCount)
		{
			if (nDaysCount == -1)
			{
				m_lblMessage.Text = "The trial period of this PowerButtonDemo is over.";
			}
			else
			{
				m_lblMessage.Text = "This is a trial version of PowerButtonDemo. Days left: " + nDaysCount + ".";
			}
		}
	}
}
