using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Floating text: show puts a label over a target, which rises and goes after lifeTime seconds.
/// </summary>
public class TextManager : MonoBehaviour
{
    public static TextManager instance;
    public float lifeTime = 1.5f;
    public float speed = 1f;
    List<Transform> labels = new List<Transform>();

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// size is the label's font size.
    /// </summary>
    public void show(GameObject target, string text, int size)
    {
        GameObject label = new GameObject("FloatingText", typeof(RectTransform));
        label.transform.SetParent(transform, false);
        label.transform.position = target.transform.position + new Vector3(0, 1, -0.5f);
        Text t = label.AddComponent<Text>();
        t.text = text;
        t.fontSize = size;
        labels.Add(label.transform);
        Destroy(label, lifeTime);
    }

    void Update()
    {
        labels.RemoveAll(t => t == null);
        foreach (Transform t in labels)
        {
            t.position += new Vector3(0, speed * Time.deltaTime, 0);
        }
    }
}
