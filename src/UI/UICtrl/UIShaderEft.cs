namespace UI.UICtrl
{
    /// <summary>
    /// Shader effects of the UI material; the bits sit above the colour types (1, 2) in a
    /// material key.
    /// </summary>
    public class UIShaderEft
    {
        [System.Flags]
        public enum ShaderEft
        {
            None = 0,
            /// <summary>
            /// Additive blending (shader suffix "Add1").
            /// </summary>
            Add = 4,
        }
    }
}
