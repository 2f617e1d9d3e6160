// Stand-in for UnityEngine.UI.Text: a UI label. With no font renderer, the preferred size is
// measured as 0.6 x fontSize per character of the longest line and 1.2 x fontSize per line.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;

        public float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (string line in Lines()) if (line.Length > longest) longest = line.Length;
                return longest * fontSize * 0.6f;
            }
        }

        public float preferredHeight { get { return Lines().Length * fontSize * 1.2f; } }

        string[] Lines()
        {
            return string.IsNullOrEmpty(text) ? new string[0] : text.Replace("\r", "").Split('\n');
        }
    }
}
