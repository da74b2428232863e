/*
 * Adds nothing to PlayScreenInterfaceBehaviour; it only gives it this type name.
 */
using UnityEngine;
using DoubleType = System.Double;

public class VP3510PlayScreenInterfaceBehaviour : PlayScreenInterfaceBehaviour
{
}
