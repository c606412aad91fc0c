/*
 * Gets this object's JPort on start and sets its vera flag.
 */
using UnityEngine;

public class aggiungitempo : MonoBehaviour {
JPort porta;	
void Start () {
porta=gameObject.GetComponent<JPort>();
porta.vera=true;
}
}
