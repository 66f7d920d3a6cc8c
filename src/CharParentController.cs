using UnityEngine;

public class CharParentController : MonoBehaviour
{
    [SerializeField]
    GameObject m_TrumpCharParent;
    private bool _isCharacterActive;

    public bool IsCharacterActive
    {
        get { return _isCharacterActive; }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Does nothing when the object is already in the requested state.
    /// </summary>
    public void SetCharacterActive(bool active)
    {
        if (m_TrumpCharParent.activeSelf == active)
        {
            return;
        }
        m_TrumpCharParent.SetActive(active);
        // Mirrors the requested state, which may differ from activeSelf if a parent is inactive.
        _isCharacterActive = active;
    }

    
}
