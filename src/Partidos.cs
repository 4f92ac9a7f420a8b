/*
 * Fixture table: each of the eight MatchN methods holds one game slot and, given a jornada from 1
 * to 30, writes that game's two numbers into local and visitante for the caller to read. In every
 * method the row for jornada n + 15 repeats the row for jornada n with the two numbers swapped;
 * for example, Match1 gives 11 against 12 in jornada 1 and 12 against 11 in jornada 16.
 */
using UnityEngine;

/// <summary>
/// Lets Unity store and show local and visitante when a Partidos instance is held in a serialized
/// field.
/// </summary>
[System.Serializable]
public class Partidos{

	/// <summary>
	/// First number of the pair written by the last MatchN call that matched a row.
	/// </summary>
	public int local;
	/// <summary>
	/// Second number of that same pair.
	/// </summary>
	public int visitante;

	/// <summary>
	/// Both fields start at 0, which appears in no table, so a fresh instance still holding 0 has
	/// not yet been given a jornada from 1 to 30.
	/// </summary>
	public Partidos(){

	}

	/// <summary>
	/// The ifs are checked one after another and at most one matches, so a jornada below 1 or above
	/// 30 changes neither field and leaves whatever an earlier call wrote. Example: Match1(4) sets
	/// local 1 and visitante 3.
	/// </summary>
	public void Match1(int jornada)
	{		
		// Across all eight methods, number 1 meets 7, 8, 13, 3, 16, 6, 9, 2, 15, 10, 4, 5, 14, 12
		// and 11 in jornadas 1 to 15, meeting each other number exactly once.
		if(jornada == 1){
			local = 11;
			visitante = 12;
		}
		// These are separate ifs rather than else-ifs, so every condition is tested on each call;
		// the result is the same because the conditions exclude one another.
		if(jornada == 2){
			local = 1;
			visitante = 8;
		}
		if(jornada == 3){
			local = 13;
			visitante = 1;
		}
		if(jornada == 4){
			local = 1;
			visitante = 3;
		}
		if(jornada == 5){
			local = 13;
			visitante = 11;
		}
		if(jornada == 6){
			local = 1;
			visitante = 6;
		}
		if(jornada == 7){
			local = 10;
			visitante = 14;
		}
		if(jornada == 8){
			local = 1;
			visitante = 2;
		}
		if(jornada == 9){
			local = 10;
			visitante = 5;
		}
		if(jornada == 10){
			local = 1;
			visitante = 10;
		}
		if(jornada == 11){
			local = 10;
			visitante = 12;
		}
		if(jornada == 12){
			local = 1;
			visitante = 5;
		}
		if(jornada == 13){
			local = 1;
			visitante = 14;
		}
		if(jornada == 14){
			local = 11;
			visitante = 5;
		}
		if(jornada == 15){
			local = 1;
			visitante = 11;
		}
		// Jornada 16 starts the second half: it reverses jornada 1 (11, 12), and each later row
		// reverses the row fifteen before it.
		if(jornada == 16){
			local = 12;
			visitante = 11;
		}
		if(jornada == 17){
			local = 8;
			visitante = 1;
		}
		if(jornada == 18){
			local = 1;
			visitante = 13;
		}
		if(jornada == 19){
			local = 3;
			visitante = 1;
		}
		// Reverses jornada 5 (13 against 11).
		if(jornada == 20){
			local = 11;
			visitante = 13;
		}
		if(jornada == 21){
			local = 6;
			visitante = 1;
		}
		if(jornada == 22){
			local = 14;
			visitante = 10;
		}
		if(jornada == 23){
			local = 2;
			visitante = 1;
		}
		if(jornada == 24){
			local = 5;
			visitante = 10;
		}
		if(jornada == 25){
			local = 10;
			visitante = 1;
		}
		if(jornada == 26){
			local = 12;
			visitante = 10;
		}
		if(jornada == 27){
			local = 5;
			visitante = 1;
		}
		if(jornada == 28){
			local = 14;
			visitante = 1;
		}
		if(jornada == 29){
			local = 5;
			visitante = 11;
		}
		// Last row; Match1(31) would pass every if and change nothing.
		if(jornada == 30){
			local = 11;
			visitante = 1;
		}

	}

	/// <summary>
	/// Second slot, with the same layout as Match1. In jornada 1 it gives 13 against 4; together
	/// with the jornada-1 rows of the other seven methods, this uses each number from 1 to 16
	/// exactly once.
	/// </summary>
	public void Match2(int jornada)
	{		
		if(jornada == 1){
			local = 13;
			visitante = 4;
		}
		if(jornada == 2){
			local = 10;
			visitante = 16;
		}
		if(jornada == 3){
			local = 16;
			visitante = 4;
		}
		if(jornada == 4){
			local = 10;
			visitante = 9;
		}
		if(jornada == 5){
			local = 15;
			visitante = 14;
		}
		if(jornada == 6){
			local = 10;
			visitante = 15;
		}
		if(jornada == 7){
			local = 13;
			visitante = 8;
		}
		if(jornada == 8){
			local = 11;
			visitante = 6;
		}
		if(jornada == 9){
			local = 15;
			visitante = 1;
		}
		if(jornada == 10){
			local = 11;
			visitante = 2;
		}
		if(jornada == 11){
			local = 15;
			visitante = 11;
		}
		if(jornada == 12){
			local = 11;
			visitante = 10;
		}
		if(jornada == 13){
			local = 10;
			visitante = 7;
		}
		if(jornada == 14){
			local = 12;
			visitante = 1;
		}
		if(jornada == 15){
			local = 10;
			visitante = 13;
		}
		// Reverses jornada 1 (13 against 4).
		if(jornada == 16){
			local = 4;
			visitante = 13;
		}
		if(jornada == 17){
			local = 16;
			visitante = 10;
		}
		if(jornada == 18){
			local = 4;
			visitante = 16;
		}
		if(jornada == 19){
			local = 9;
			visitante = 10;
		}
		if(jornada == 20){
			local = 14;
			visitante = 15;
		}
		if(jornada == 21){
			local = 15;
			visitante = 10;
		}
		if(jornada == 22){
			local = 8;
			visitante = 13;
		}
		if(jornada == 23){
			local = 6;
			visitante = 11;
		}
		if(jornada == 24){
			local = 1;
			visitante = 15;
		}
		if(jornada == 25){
			local = 2;
			visitante = 11;
		}
		if(jornada == 26){
			local = 11;
			visitante = 15;
		}
		if(jornada == 27){
			local = 10;
			visitante = 11;
		}
		if(jornada == 28){
			local = 7;
			visitante = 10;
		}
		if(jornada == 29){
			local = 1;
			visitante = 12;
		}
		// Reverses jornada 15 (10 against 13).
		if(jornada == 30){
			local = 13;
			visitante = 10;
		}

	}

	/// <summary>
	/// Third slot. Trace: Match3(20) passes the first nineteen ifs, sets local 1 and visitante 16
	/// and skips the rest, while Match3(5) gives the reverse, 16 and 1.
	/// </summary>
	public void Match3(int jornada)
	{		
		if(jornada == 1){
			local = 16;
			visitante = 15;
		}
		if(jornada == 2){
			local = 12;
			visitante = 7;
		}
		if(jornada == 3){
			local = 2;
			visitante = 14;
		}
		if(jornada == 4){
			local = 11;
			visitante = 8;
		}
		if(jornada == 5){
			local = 16;
			visitante = 1;
		}
		if(jornada == 6){
			local = 11;
			visitante = 3;
		}
		if(jornada == 7){
			local = 15;
			visitante = 4;
		}
		if(jornada == 8){
			local = 12;
			visitante = 9;
		}
		if(jornada == 9){
			local = 16;
			visitante = 8;
		}
		if(jornada == 10){
			local = 12;
			visitante = 15;
		}
		if(jornada == 11){
			local = 16;
			visitante = 3;
		}
		if(jornada == 12){
			local = 12;
			visitante = 4;
		}
		if(jornada == 13){
			local = 15;
			visitante = 8;
		}
		if(jornada == 14){
			local = 13;
			visitante = 15;
		}
		if(jornada == 15){
			local = 14;
			visitante = 12;
		}
		if(jornada == 16){
			local = 15;
			visitante = 16;
		}
		if(jornada == 17){
			local = 7;
			visitante = 12;
		}
		if(jornada == 18){
			local = 14;
			visitante = 2;
		}
		if(jornada == 19){
			local = 8;
			visitante = 11;
		}
		// Reverses jornada 5 (16 against 1).
		if(jornada == 20){
			local = 1;
			visitante = 16;
		}
		if(jornada == 21){
			local = 3;
			visitante = 11;
		}
		if(jornada == 22){
			local = 4;
			visitante = 15;
		}
		if(jornada == 23){
			local = 9;
			visitante = 12;
		}
		if(jornada == 24){
			local = 8;
			visitante = 16;
		}
		if(jornada == 25){
			local = 15;
			visitante = 12;
		}
		if(jornada == 26){
			local = 3;
			visitante = 16;
		}
		if(jornada == 27){
			local = 4;
			visitante = 12;
		}
		if(jornada == 28){
			local = 8;
			visitante = 15;
		}
		if(jornada == 29){
			local = 15;
			visitante = 13;
		}
		// Reverses jornada 15 (14 against 12).
		if(jornada == 30){
			local = 12;
			visitante = 14;
		}

	}

	/// <summary>
	/// Fourth slot. It holds no state besides the two fields, so calling Match4 after Match3 on the
	/// same instance replaces Match3's result.
	/// </summary>
	public void Match4(int jornada)
	{		
		if(jornada == 1){
			local = 3;
			visitante = 10;
		}
		if(jornada == 2){
			local = 14;
			visitante = 11;
		}
		if(jornada == 3){
			local = 3;
			visitante = 5;
		}
		if(jornada == 4){
			local = 12;
			visitante = 13;
		}
		if(jornada == 5){
			local = 2;
			visitante = 10;
		}
		if(jornada == 6){
			local = 12;
			visitante = 16;
		}
		if(jornada == 7){
			local = 16;
			visitante = 11;
		}
		if(jornada == 8){
			local = 14;
			visitante = 13;
		}
		if(jornada == 9){
			local = 2;
			visitante = 12;
		}
		if(jornada == 10){
			local = 13;
			visitante = 16;
		}
		if(jornada == 11){
			local = 2;
			visitante = 7;
		}
		if(jornada == 12){
			local = 13;
			visitante = 9;
		}
		if(jornada == 13){
			local = 2;
			visitante = 13;
		}
		if(jornada == 14){
			local = 14;
			visitante = 6;
		}
		if(jornada == 15){
			local = 15;
			visitante = 3;
		}
		if(jornada == 16){
			local = 10;
			visitante = 3;
		}
		if(jornada == 17){
			local = 11;
			visitante = 14;
		}
		if(jornada == 18){
			local = 5;
			visitante = 3;
		}
		if(jornada == 19){
			local = 13;
			visitante = 12;
		}
		if(jornada == 20){
			local = 10;
			visitante = 2;
		}
		if(jornada == 21){
			local = 16;
			visitante = 12;
		}
		if(jornada == 22){
			local = 11;
			visitante = 16;
		}
		if(jornada == 23){
			local = 13;
			visitante = 14;
		}
		if(jornada == 24){
			local = 12;
			visitante = 2;
		}
		if(jornada == 25){
			local = 16;
			visitante = 13;
		}
		if(jornada == 26){
			local = 7;
			visitante = 2;
		}
		if(jornada == 27){
			local = 9;
			visitante = 13;
		}
		if(jornada == 28){
			local = 13;
			visitante = 2;
		}
		if(jornada == 29){
			local = 6;
			visitante = 14;
		}
		// Reverses jornada 15 (15 against 3).
		if(jornada == 30){
			local = 3;
			visitante = 15;
		}

	}

	/// <summary>
	/// Fifth slot; jornada 11 here gives 4 against 1, and jornada 26 gives 1 against 4.
	/// </summary>
	public void Match5(int jornada)
	{		
		if(jornada == 1){
			local = 6;
			visitante = 2;
		}
		if(jornada == 2){
			local = 15;
			visitante = 6;
		}
		if(jornada == 3){
			local = 6;
			visitante = 10;
		}
		if(jornada == 4){
			local = 14;
			visitante = 7;
		}
		if(jornada == 5){
			local = 3;
			visitante = 12;
		}
		if(jornada == 6){
			local = 14;
			visitante = 8;
		}
		if(jornada == 7){
			local = 2;
			visitante = 5;
		}
		if(jornada == 8){
			local = 4;
			visitante = 10;
		}
		if(jornada == 9){
			local = 3;
			visitante = 13;
		}
		if(jornada == 10){
			local = 14;
			visitante = 3;
		}
		if(jornada == 11){
			local = 4;
			visitante = 1;
		}
		if(jornada == 12){
			local = 14;
			visitante = 16;
		}
		if(jornada == 13){
			local = 4;
			visitante = 11;
		}
		if(jornada == 14){
			local = 16;
			visitante = 9;
		}
		if(jornada == 15){
			local = 2;
			visitante = 16;
		}
		if(jornada == 16){
			local = 2;
			visitante = 6;
		}
		if(jornada == 17){
			local = 6;
			visitante = 15;
		}
		if(jornada == 18){
			local = 10;
			visitante = 6;
		}
		if(jornada == 19){
			local = 7;
			visitante = 14;
		}
		if(jornada == 20){
			local = 12;
			visitante = 3;
		}
		if(jornada == 21){
			local = 8;
			visitante = 14;
		}
		if(jornada == 22){
			local = 5;
			visitante = 2;
		}
		if(jornada == 23){
			local = 10;
			visitante = 4;
		}
		if(jornada == 24){
			local = 13;
			visitante = 3;
		}
		if(jornada == 25){
			local = 3;
			visitante = 14;
		}
		if(jornada == 26){
			local = 1;
			visitante = 4;
		}
		if(jornada == 27){
			local = 16;
			visitante = 14;
		}
		if(jornada == 28){
			local = 11;
			visitante = 4;
		}
		if(jornada == 29){
			local = 9;
			visitante = 16;
		}
		// Reverses jornada 15 (2 against 16).
		if(jornada == 30){
			local = 16;
			visitante = 2;
		}

	}

	/// <summary>
	/// Sixth slot; its jornada-1 row, 7 against 1, is the only jornada-1 row among the eight
	/// methods that contains 1.
	/// </summary>
	public void Match6(int jornada)
	{		
		if(jornada == 1){
			local = 7;
			visitante = 1;
		}
		if(jornada == 2){
			local = 2;
			visitante = 9;
		}
		if(jornada == 3){
			local = 7;
			visitante = 11;
		}
		if(jornada == 4){
			local = 15;
			visitante = 2;
		}
		if(jornada == 5){
			local = 6;
			visitante = 5;
		}
		if(jornada == 6){
			local = 4;
			visitante = 2;
		}
		if(jornada == 7){
			local = 3;
			visitante = 7;
		}
		if(jornada == 8){
			local = 5;
			visitante = 15;
		}
		if(jornada == 9){
			local = 4;
			visitante = 14;
		}
		if(jornada == 10){
			local = 5;
			visitante = 4;
		}
		if(jornada == 11){
			local = 5;
			visitante = 14;
		}
		if(jornada == 12){
			local = 3;
			visitante = 6;
		}
		if(jornada == 13){
			local = 5;
			visitante = 12;
		}
		if(jornada == 14){
			local = 3;
			visitante = 2;
		}
		if(jornada == 15){
			local = 4;
			visitante = 8;
		}
		if(jornada == 16){
			local = 1;
			visitante = 7;
		}
		if(jornada == 17){
			local = 9;
			visitante = 2;
		}
		if(jornada == 18){
			local = 11;
			visitante = 7;
		}
		if(jornada == 19){
			local = 2;
			visitante = 15;
		}
		if(jornada == 20){
			local = 5;
			visitante = 6;
		}
		if(jornada == 21){
			local = 2;
			visitante = 4;
		}
		if(jornada == 22){
			local = 7;
			visitante = 3;
		}
		if(jornada == 23){
			local = 15;
			visitante = 5;
		}
		if(jornada == 24){
			local = 14;
			visitante = 4;
		}
		if(jornada == 25){
			local = 4;
			visitante = 5;
		}
		if(jornada == 26){
			local = 14;
			visitante = 5;
		}
		if(jornada == 27){
			local = 6;
			visitante = 3;
		}
		if(jornada == 28){
			local = 12;
			visitante = 5;
		}
		if(jornada == 29){
			local = 2;
			visitante = 3;
		}
		// Reverses jornada 15 (4 against 8).
		if(jornada == 30){
			local = 8;
			visitante = 4;
		}

	}

	/// <summary>
	/// Seventh slot; in jornada 2 it gives 4 against 3, and the eight jornada-2 rows again cover 1
	/// to 16 once each.
	/// </summary>
	public void Match7(int jornada)
	{		
		if(jornada == 1){
			local = 8;
			visitante = 5;
		}
		if(jornada == 2){
			local = 4;
			visitante = 3;
		}
		if(jornada == 3){
			local = 8;
			visitante = 12;
		}
		if(jornada == 4){
			local = 4;
			visitante = 6;
		}
		if(jornada == 5){
			local = 8;
			visitante = 7;
		}
		if(jornada == 6){
			local = 5;
			visitante = 9;
		}
		if(jornada == 7){
			local = 6;
			visitante = 12;
		}
		if(jornada == 8){
			local = 7;
			visitante = 16;
		}
		if(jornada == 9){
			local = 6;
			visitante = 7;
		}
		if(jornada == 10){
			local = 7;
			visitante = 9;
		}
		if(jornada == 11){
			local = 6;
			visitante = 13;
		}
		if(jornada == 12){
			local = 7;
			visitante = 15;
		}
		if(jornada == 13){
			local = 6;
			visitante = 16;
		}
		if(jornada == 14){
			local = 7;
			visitante = 4;
		}
		if(jornada == 15){
			local = 5;
			visitante = 7;
		}
		if(jornada == 16){
			local = 5;
			visitante = 8;
		}
		if(jornada == 17){
			local = 3;
			visitante = 4;
		}
		if(jornada == 18){
			local = 12;
			visitante = 8;
		}
		if(jornada == 19){
			local = 6;
			visitante = 4;
		}
		if(jornada == 20){
			local = 7;
			visitante = 8;
		}
		if(jornada == 21){
			local = 9;
			visitante = 5;
		}
		if(jornada == 22){
			local = 12;
			visitante = 6;
		}
		if(jornada == 23){
			local = 16;
			visitante = 7;
		}
		if(jornada == 24){
			local = 7;
			visitante = 6;
		}
		if(jornada == 25){
			local = 9;
			visitante = 7;
		}
		if(jornada == 26){
			local = 13;
			visitante = 6;
		}
		if(jornada == 27){
			local = 15;
			visitante = 7;
		}
		if(jornada == 28){
			local = 16;
			visitante = 6;
		}
		if(jornada == 29){
			local = 4;
			visitante = 7;
		}
		// Reverses jornada 15 (5 against 7).
		if(jornada == 30){
			local = 7;
			visitante = 5;
		}

	}

	/// <summary>
	/// Eighth slot. With Match1 to Match7 it completes each jornada; for example, jornada 3 pairs 9
	/// against 15 here, while the other seven rows hold the remaining fourteen numbers.
	/// </summary>
	public void Match8(int jornada)
	{		
		if(jornada == 1){
			local = 9;
			visitante = 14;
		}
		if(jornada == 2){
			local = 5;
			visitante = 13;
		}
		if(jornada == 3){
			local = 9;
			visitante = 15;
		}
		if(jornada == 4){
			local = 5;
			visitante = 16;
		}
		if(jornada == 5){
			local = 9;
			visitante = 4;
		}
		if(jornada == 6){
			local = 7;
			visitante = 13;
		}
		if(jornada == 7){
			local = 9;
			visitante = 1;
		}
		if(jornada == 8){
			local = 8;
			visitante = 3;
		}
		if(jornada == 9){
			local = 9;
			visitante = 11;
		}
		if(jornada == 10){
			local = 8;
			visitante = 6;
		}
		if(jornada == 11){
			local = 9;
			visitante = 8;
		}
		if(jornada == 12){
			local = 8;
			visitante = 2;
		}
		if(jornada == 13){
			local = 9;
			visitante = 3;
		}
		if(jornada == 14){
			local = 8;
			visitante = 10;
		}
		if(jornada == 15){
			local = 9;
			visitante = 6;
		}
		if(jornada == 16){
			local = 14;
			visitante = 9;
		}
		if(jornada == 17){
			local = 13;
			visitante = 5;
		}
		if(jornada == 18){
			local = 15;
			visitante = 9;
		}
		if(jornada == 19){
			local = 16;
			visitante = 5;
		}
		if(jornada == 20){
			local = 4;
			visitante = 9;
		}
		if(jornada == 21){
			local = 13;
			visitante = 7;
		}
		if(jornada == 22){
			local = 1;
			visitante = 9;
		}
		if(jornada == 23){
			local = 3;
			visitante = 8;
		}
		if(jornada == 24){
			local = 11;
			visitante = 9;
		}
		if(jornada == 25){
			local = 6;
			visitante = 8;
		}
		if(jornada == 26){
			local = 8;
			visitante = 9;
		}
		if(jornada == 27){
			local = 2;
			visitante = 8;
		}
		if(jornada == 28){
			local = 3;
			visitante = 9;
		}
		if(jornada == 29){
			local = 10;
			visitante = 8;
		}
		// Reverses jornada 15 (9 against 6).
		if(jornada == 30){
			local = 6;
			visitante = 9;
		}

	}
}
