/*
 * Component that stores one terrain identifier string and has no behaviour.
 */
using UnityEngine;
public class EasyRoads3DTerrainID : MonoBehaviour
{
    public string terrainid;
}
