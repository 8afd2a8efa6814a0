/*
 * Delegate type for callbacks given a mesh GameObject and a folder path.
 */
using UnityEngine;

public delegate void CreateMesh(GameObject mesh, string folderPath);
