/*
 * Serializable data for one equipment item: price, purchase and equip flags, durability, stat
 * modifiers, object and texture.
 */
using UnityEngine;
using System;

[Serializable]
public class EquipInfo
{
	public int key;
	public string name;
	public int price;
	public string tipo;
	public int durabilidad;
	public bool comprado;
	public bool equipado;
	public int modEnergia;
	public int modPotencia;
	public int modPrecision;
	public int modResistencia;
	public int modTiempoMin;
	public int modTiempoSec;
	public GameObject objeto;
	public Texture textura;
	public int indice;
}
