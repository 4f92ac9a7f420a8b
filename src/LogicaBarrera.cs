/*
 * Makes a wall of players jump when a shot is taken, with the first league entry's division
 * deciding who jumps; ResetBarrera sends Reset to every animator.
 */
using UnityEngine;

public class LogicaBarrera : MonoBehaviour {
	public Animator[] jugadoresAnimator;

	public void PlayerShot()
	{
		int division = GameManager.Instance.ligaJugador[0].Division;
		// In division 1, each player jumps with even odds. In division 2, indexes 1 and 2 always
		// jump. In any other division, indexes 1 and 2 each jump with even odds.
		if (division == 1)
		{
			for (int i = 0; i < jugadoresAnimator.Length; i++)
			{
				float randomValue = UnityEngine.Random.Range(0f, 1f);
				if (randomValue >= 0.5f)
				{
					jugadoresAnimator[i].SetTrigger("Salto1");
				}
			}
		}
		else if(division == 2)
		{
			for (int i = 0; i < jugadoresAnimator.Length; i++)
			{
				if (i == 1 || i == 2)
				{
					jugadoresAnimator[i].SetTrigger("Salto1");
				}
			}
		}
		else
        {
			for (int i = 0; i < jugadoresAnimator.Length; i++)
			{
				if (i == 1 || i == 2)
                {
					float randomValue = UnityEngine.Random.Range(0f, 1f);
					if (randomValue >= 0.5f)
					{
						jugadoresAnimator[i].SetTrigger("Salto1");
					}
				}
			}
		}
	}

	public void ResetBarrera()
    {
		for (int i = 0; i < jugadoresAnimator.Length; i++)
		{
			jugadoresAnimator[i].SetTrigger("Reset");
		}
	}
}
