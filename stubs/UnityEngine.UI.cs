// Stand-in for Unity's UI: the text and fill that the scripts set.
namespace UnityEngine.UI;

public class Text : Component
{
	public string text;
}

public class Image : Component
{
	public float fillAmount;
}
