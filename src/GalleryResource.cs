/*
 * Exposes the hair materials through a static instance assigned in Awake.
 */
using UnityEngine;

public class GalleryResource : MonoBehaviour {
    public Material[] HairNew;
    public static GalleryResource m_pIns;

    void Awake()
    {
        m_pIns = this;
    }
}
