/*
 * Serializable kit entry; EntrenosManager matches name to a team's EquipLocal.
 */
using UnityEngine;
using System;

[Serializable]
public class Equipaciones
{
    public string name;
    public Texture equipacion;
    public Sprite iconoEquipacion;
}
