// Stand-in for the Mentalis.org multimedia library (Org.Mentalis.Multimedia), which is
// not served by any package registry. It holds only the members that Form1 calls and
// hands the playing on to System.Media.SoundPlayer.
using System.Media;

namespace Org.Mentalis.Multimedia
{
	public class SoundFile
	{
		private string _fileName = string.Empty;

		public SoundFile(string fileName)
		{
			_fileName = fileName;
		}

		// Play the WAV file without waiting for it to end.
		public void Play()
		{
			SoundPlayer player = new SoundPlayer(_fileName);
			player.Load();
			player.Play();
		}
	}
}
