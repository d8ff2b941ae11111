/*
 * Keeps a band of slow walkers filled around a center point rather than spawning on a timer.
 * Placed orts are tracked in a set, and the pool's pooling callback removes them from it. Every
 * frame the set is scanned. A side with fewer orts than its maximum gets one new ort a random
 * distance past its outermost one, unless that spot falls outside the borders. Start runs the scan
 * once per allowed ort so the band is filled before the first frame.
 */
using UnityEngine;

public class OrtSlowWalkerPositionalSpawner : OrtSlowWalkerSimpleSpawner 
{
    public BoxCollider2D spawnBox;

    public int frontCountMax;
    public int backCountMax;

    public float minDistance;
    public float maxDistance;

    public Transform rightBorder;
    public Transform leftBorder;
    public Transform center;

    /// <summary>
    /// Only orts placed by this spawner that have not gone back to the pool are counted.
    /// </summary>
    private System.Collections.Generic.HashSet<OrtSlowWalkerPosition> orts = new System.Collections.Generic.HashSet<OrtSlowWalkerPosition>();

    private void Start()
    {
        pool.SubscribeOnPooling(ToPool);

        for (int i = 0; i < frontCountMax + backCountMax; i++)
        {
            SpawnOrt();
        }
    }

    private void ToPool(GameObject ort)
    {
        orts.Remove(ort.GetComponent<OrtSlowWalkerPosition>());
    }

    private Vector3 GetCenterPosition()
    {
        return center.position;
    }

    private void SpawnOrt()
    {
        Vector3 minPosition = Vector3.zero;
        Vector3 maxPosition = Vector3.zero;

        int frontCount = 0;
        int backCount = 0;

        Vector3 centerPosition = GetCenterPosition();

        foreach(OrtSlowWalkerPosition ort in orts)
        {
            Vector3 currentPosition = ort.GetPosition();
            float x = currentPosition.x;

            // An ort exactly at the center counts as behind. A zero x means no ort has been found
            // yet, so the first ort on each side replaces it.
            if(x <= centerPosition.x)
            {
                backCount++;
                if(minPosition.x > x || minPosition.x == 0)
                {
                    minPosition = currentPosition;
                }
            }
            else
            {
                frontCount++;
                if(maxPosition.x < x || maxPosition.x == 0)
                {
                    maxPosition = currentPosition;
                }
            }
        }

        if(frontCount < frontCountMax)
        {
            SpawnInFront(maxPosition);
        }

        if(backCount < backCountMax)
        {
            SpawnInBack(minPosition);
        }
    }
    
    protected override void Update() 
    {
        elapsed += Time.deltaTime;
        SpawnOrt();
    }

    /// <summary>
    /// Steps left from the leftmost ort behind, or from the center when none was found. Example:
    /// leftmost at x 4 and a drawn distance of 3 give a new ort at x 1, which is kept only if 1
    /// lies strictly between the borders.
    /// </summary>
    private void SpawnInBack(Vector3 minPosition)
    {
        if(minPosition.x == 0)
        {
            minPosition = GetCenterPosition();
        }

        float distance = Random.Range(minDistance, maxDistance);
        minPosition.x -= distance;

        if(minPosition.x <= leftBorder.position.x || minPosition.x >= rightBorder.position.x)
        {
            return;
        }

        GameObject ort = SpawnOrt(minPosition);
        SetBorders(ort, leftBorder, rightBorder);
        orts.Add(ort.GetComponent<OrtSlowWalkerPosition>());
    }
    
    private void SpawnInFront(Vector3 maxPosition)
    {
        if(maxPosition.x == 0)
        {
            maxPosition = GetCenterPosition();
        }

        float distance = Random.Range(minDistance, maxDistance);
        maxPosition.x += distance;
   
        if(maxPosition.x >= rightBorder.position.x || maxPosition.x <= leftBorder.position.x)
        {
            return;
        }

        GameObject ort = SpawnOrt(maxPosition);
        SetBorders(ort, leftBorder, rightBorder);
        orts.Add(ort.GetComponent<OrtSlowWalkerPosition>());
    }
}
