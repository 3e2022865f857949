// Stand-in for the TextFx plug-in: a UI Text whose letter animation is only marked as playing or not.
namespace TextFx
{
    public class TextFxAnimationManager
    {
        public bool Playing { get; private set; }
        public void ResetAnimation() { Playing = false; }
        public void PlayAnimation() { Playing = true; }
    }

    public class TextFxUGUI : UnityEngine.UI.Text
    {
        public TextFxAnimationManager AnimationManager { get; } = new TextFxAnimationManager();
    }

    /// <summary>The type the demo presets hold; the stand-in has no effects to configure.</summary>
    public class EffectManager { }
}
