/*
 * Keeps a transform jittering around the local position it had on enable. When the shake budget
 * runs out it is refilled to 100, so the jitter keeps going while enabled and other scripts tone
 * it down through shakeAmount.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour

{

  public Transform camTransform;



  public float shake = 100f;

  public float shakeAmount = 0.7f;

  public float decreaseFactor = 1.0f;



  Vector3 originalPos;



  void Awake()

  {

    if (camTransform == null)

    {

      camTransform = GetComponent(typeof(Transform)) as Transform;

    }

  }



  void OnEnable()

  {

    originalPos = camTransform.localPosition;

  }



  void Update()

  {

    if (shake > 0)

    {

      camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

      shake -= Time.deltaTime * decreaseFactor;

    }

    else

    {

      // Nothing resets the position here; the next frame jitters again.
      shake = 100f;

    }

  }

}
