namespace UI.UiEffect
{
    /// <summary>
    /// Marks the mesh effects (MShadow, MOutline) that a UI effect config adds to a graphic.
    /// </summary>
    public interface IUiEffectComp
    {
    }
}
