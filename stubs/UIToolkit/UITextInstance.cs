// SKELETON: being written. Stand-in for the UIToolkit UI kit (Prime31).
public class UITextInstance
{
    public string text = "";
    public float width;
}
