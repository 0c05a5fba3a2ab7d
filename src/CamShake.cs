/*
 * Jitters a transform around the local position it had on enable while shake is above zero, then
 * puts it back at that position.
 */
using UnityEngine;

public class CamShake : MonoBehaviour
{
  public Transform camTransform;

  public float shake;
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
      // shake works as a time budget, so with decreaseFactor 1 a shake of 0.5 lasts about half a
      // second.
      shake -= Time.deltaTime * decreaseFactor;
    }
    else
    {
      camTransform.localPosition = originalPos;
    }
  }
}
