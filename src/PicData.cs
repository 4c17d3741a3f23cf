/*
 * Holds one picture entry: its file path, loaded image, play status and name.
 */
namespace ViceDisplay
{
    public class PicData
    {
        public string PicPath { get; set; }

        public System.Drawing.Image Pic { get; set; }

        public PlayStatus PlayStatus { get; set; }

        public string Name { get; set; }

    }
}
