/*
 * Scrolls this renderer's texture sideways, the offset growing with time spent enabled multiplied
 * by scrollSpeed.
 */
using UnityEngine;



public class BackgroundMove : MonoBehaviour

{

    public float scrollSpeed;

    public Renderer renderer;

    float x;
    void Start()

    {

        renderer = GetComponent<Renderer>();

    }



    void Update()

    {

        x += Time.deltaTime;

        float offset = x * scrollSpeed;

        // Reading renderer.material gives this renderer its own material instance.
        renderer.material.mainTextureOffset = new Vector2(offset, 0 );

    }

}
