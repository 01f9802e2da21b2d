// Stand-in for Unity's UI components (UnityEngine.UI): they keep the values the game gives them.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text = ""; }
	public class Image : MonoBehaviour { public Sprite sprite; }
	public struct SpriteState { public Sprite pressedSprite; }
	public class Button : MonoBehaviour { public SpriteState spriteState; }
	public class Toggle : MonoBehaviour { public bool isOn; }
	public class InputField : MonoBehaviour { public string text = ""; }
}
