using UnityEngine;

/// <summary>
/// A shaft's building art: its label (plant1 ... plant8) played from the theme of the planet's
/// mine animation index.
/// </summary>
public class AnimBuilding : MonoBehaviour
{
    [SerializeField] private Anim[] themes;
    [SerializeField] private string label = "plant1";

    private AnimController anim;

    public void SetAnim(int planetIndex)
    {
        Anim theme = themes[planetIndex % themes.Length];
        if (theme.frames == null)
        {
            theme.init();
        }
        anim = new AnimController(theme, GetComponent<MeshFilter>());
        anim.setAnimation(label, "lastFrame");
        anim.animate(-1);
    }
}
