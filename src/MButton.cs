/// <summary>
/// A sprite whose mouse messages call onDown or onClick, but only while enable is true.
/// </summary>
public class MButton : MSprite {
	public System.Action<MButton> onClick, onDown;
	public bool enable = true;

	void OnMouseDown() { if(enable) onDown?.Invoke(this); }
	void OnMouseUpAsButton() { if(enable) onClick?.Invoke(this); }
}
