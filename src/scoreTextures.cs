/*
 * Holds a list of textures set in the inspector for other components to read.
 */
using UnityEngine;
using System.Collections.Generic;


public class ScoreTextures : MonoBehaviour
{
	public List<Texture> teksturos;
}
