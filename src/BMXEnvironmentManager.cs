/*
 * Keeps the track's piece templates and a pool of inactive copies built from them, found through a
 * scene-wide lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class BMXEnvironmentManager : MonoBehaviour
{
    public GameObject[] Pieces = new GameObject[0];
    public int CopiesOfEachPiece = 3;
    public List<GameObject> Pool = new List<GameObject>();

    /// <summary>
    /// Searched on every access, so it is null while no active object carries the manager.
    /// </summary>
    public static BMXEnvironmentManager Instance
    {
        get { return FindObjectOfType(typeof(BMXEnvironmentManager)) as BMXEnvironmentManager; }
    }

    // The copies wait inactive in the pool until the track recycles them into place.
    public void Initialise()
    {
        foreach (GameObject piece in Pieces)
        {
            // One piece with the default three copies gives three pool entries; a second call
            // appends more.
            for (int i = 0; i < CopiesOfEachPiece; i++)
            {
                GameObject copy = Instantiate(piece);
                copy.SetActive(false);
                Pool.Add(copy);
            }
        }
    }
}
