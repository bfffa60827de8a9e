/*
 * The class body is empty, so this component adds no behaviour.
 */
using UnityEngine;

public class Needle : MonoBehaviour
{

}
