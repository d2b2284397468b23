/*
 * Sets the main texture and the yaw of the object this sits on; SetTexture needs Start to have run
 * first.
 */
using UnityEngine;

public class BgSphere : MonoBehaviour
{
    private MeshRenderer meshRenderer;

    private void Start()
    {
        meshRenderer = GetComponent<MeshRenderer>();
    }

    public void SetTexture(Texture texture)
    {
        meshRenderer.material.SetTexture("_MainTex", texture);
    }

    public void SetRotation(float rotationY)
    {
        // Wraps 450 to 90; negative angles pass through unchanged.
        rotationY = rotationY < 360 ? rotationY : rotationY % 360;
        transform.localEulerAngles = new Vector3(0, rotationY, 0);
    }
}
