/*
 * Checks the order in which the spider's pressure plates are pressed against three combinations in
 * turn. Presses are stored in sequence until as many presses as plates have come in. A match then
 * damages the spider and moves to the next combination, or ends the fight after the third. A
 * mismatch plays a sound and releases all plates. The player's death resets everything to the
 * first combination.
 */
using UnityEngine;

public class SpiderPressurePlateManager : MonoBehaviour
{
    public int[] combination1;
    public int[] combination2;
    public int[] combination3;

    public PressurePlate[] pressurePlates;
    public GameObject solvedAction;

    public AudioSource wrongSound;

    public SpiderPuzzleArt puzzleArt;

    public SpiderDamage spiderDamage;

    private int[] pressedPlates;
    private int pressedCount;

    private int[] currentCombination;

    private bool solved;

    private int iteration = 0;

    // Start is called before the first frame update
    void Start()
    {
        currentCombination = combination1;
        pressedPlates = new int[pressurePlates.Length];

        for(int i = 0; i < pressedPlates.Length; i++)
        {
            pressedPlates[i] = int.MaxValue - i;
        }

        SingletonBehaviour<MoosemanDeath>.Instance.SubscribeAction(ResetSpiderPuzzle);
    }

    void OnDestroy()
    {
        SingletonBehaviour<MoosemanDeath>.Instance.UnsubscribeAction(ResetSpiderPuzzle);
    }

    public void ResetSpiderPuzzle()
    {
        iteration = 0;
        currentCombination = combination1;
        puzzleArt.SetActivePart(0);
        Reset();
        spiderDamage.ResetDamage();
    }

    private void Reset()
    {
        pressedCount = 0;
        for(int i = 0; i < pressedPlates.Length; i++)
        {
            pressedPlates[i] = int.MaxValue - i;
            pressurePlates[i].Release();
        }
    }

    public void DisableAll()
    {
        for(int i = 0; i < pressurePlates.Length; i++)
        {
            pressurePlates[i].gameObject.SetActive(false);
        }
    }

    public void Pressed(int id)
    {
        pressedPlates[pressedCount] = id;
        pressedCount++;
        if(pressedCount == pressurePlates.Length)
        {
            CheckResult();
        }
    }

    private void CheckResult()
    {
        if (IsCorrect())
        {
            // A match at iteration 0 or 1 damages the spider and moves on, and a match at
            // iteration 2 solves the puzzle. So three correct sequences are needed, with two hits
            // before the final one.
            if (iteration < 2)
                NextIteration();
            else
                SolvedAction();
        }
        else
        {
            wrongSound.Play();
            Reset();
        }
    }

    private void NextIteration()
    {
        spiderDamage.InflictDamage(iteration);
        iteration++;
        if (iteration == 1)
        {
            currentCombination = combination2;
        }
        else
        {
            currentCombination = combination3;
        }
        puzzleArt.SetActivePart(iteration);
        
        Reset();
    }

    private void SolvedAction()
    {
        spiderDamage.PuzzleSolved();
        solved = true;
    }
    
    private bool IsCorrect()
    {
        bool result = true;

        // Compares position by position over the plate count, so each combination needs at least
        // that many entries.
        for(int i = 0; i < pressedPlates.Length; i++)
        {
            if (pressedPlates[i] != currentCombination[i])
            {
                result = false;
            }
        }

        return result;
    }
}
