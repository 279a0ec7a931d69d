using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Pelvatra.PowerTouch
{
	/// <summary>
	/// The designer's file picker for ClickSoundFile and MouseInSoundFile: offers .wav files.
	/// </summary>
	internal class WaveFileNameEditor : FileNameEditor
	{
		protected override void InitializeDialog(OpenFileDialog openFileDialog)
		{
			base.InitializeDialog(openFileDialog);
			openFileDialog.Title = "Select a sound file";
			openFileDialog.Filter = "Wave files (*.wav)|*.wav";
		}
	}
}
