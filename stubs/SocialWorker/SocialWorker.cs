// Stand-in for the SocialWorker share-sheet plug-in (not the plug-in itself), compiled with the game's
// scripts beside src/SWorker: the sheet prints the text and the image's path and stays open until the
// user closes it (the next line on standard input, read while the frame waits); then it reports Success.
using System;

namespace SWorker
{
    public static class SocialWorker
    {
        public static void CreateChooser(string message, string imagePath, Action<SocialWorkerResult> onResult)
        {
            Console.WriteLine("share: " + message.Replace("\n", "\\n") + " [" + imagePath + "] (press Enter to close)");
            Console.In.ReadLine();
            if (onResult != null) { onResult(SocialWorkerResult.Success); }
        }
    }
}
