// Stand-in for Unity UI's Text: holds the string that the scripts set.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = "";
    }
}
