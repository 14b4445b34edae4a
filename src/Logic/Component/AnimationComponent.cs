using Logic.Component;

/// <summary>
/// The animation part of an AnimationObject, handed to its constructor and added under CompName.
/// </summary>
public class AnimationComponent : ComponentBase
{
    public static string CompName = "Animation";

    protected AnimationObject m_AnimObj = null;

    public override void Added()
    {
        base.Added();
        m_AnimObj = Owner as AnimationObject;
    }

    public override void Removed()
    {
        base.Removed();
        m_AnimObj = null;
    }
}
