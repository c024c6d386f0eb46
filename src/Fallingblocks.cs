/*
 * Moves the object down each frame at a speed fixed once in Start, scaled by difficulty, and
 * destroys it below the camera view; on touching a platform-tagged trigger it adds one to the
 * score and to the money before destroying itself.
 */
using UnityEngine;

public class Fallingblocks : MonoBehaviour
{
   

    public Vector2 speedminmax;
    private float speed;
    private float bottom;
    public AudioSource trick;
    public GameObject missile;
    public GameObject shield;
    // Use this for initialization
    void Start()
    {

		trick = GetComponent<AudioSource>();
        // With speedminmax (2, 6) and difficulty 0.5, speed is 4 units per second.
        speed = Mathf.Lerp(speedminmax.x, speedminmax.y, difficulty.getdifficultypercent());
        // Bottom edge of the orthographic view, less the object's y scale.
        bottom = -Camera.main.orthographicSize - transform.localScale.y;
    }


    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.down * speed * Time.deltaTime);
        if (transform.position.y < bottom)
        {

            Destroy(gameObject);
        }
    }
     public void OnTriggerEnter2D(Collider2D obj)
    {
        if(obj.tag =="platform")
        {
            score.scorevalue = score.scorevalue + 1 ;
            GameControlScript.moneyAmount += 1;
            Destroy(gameObject);

        }


    }
  
}
