/*
 * Serializable record of one play: its position plus assist, goal and pass flags.
 */
using UnityEngine;

[System.Serializable]
public class Jugadas
{
    public Vector3 posJugada;
    public bool asistencia, gol,pase;
    public Jugadas(Vector3 pos, bool assist, bool goal, bool pass)
    {
        posJugada = pos;
        asistencia = assist;
        gol = goal;
        pase = pass;
    }
}
