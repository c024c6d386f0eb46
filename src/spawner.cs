using UnityEngine;

/// <summary>
/// Drops a copy of its block at its own position every spawntime seconds.
/// </summary>
public class spawner : MonoBehaviour
{
    public GameObject block;
    public float spawntime = 1;
    private float timer;

    // Update is called once per frame
    void Update()
    {
        // Runs only while this level is shown, on scaled time.
        timer += Time.deltaTime;
        if (timer >= spawntime)
        {
            timer = 0;
            Instantiate(block, transform.position, Quaternion.identity);
        }
    }
}
