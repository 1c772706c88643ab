using UnityEngine;

/// <summary>
/// 影子: a round shadow that lies on the ground under its target, smaller the higher the target
/// stands. The camera that would render it is kept; nothing is rendered here.
/// </summary>
public class RenderShadow
{
    private const int GROUND_LAYER = 13;

    private GameObject mTarget;
    private GameObject mShadow;
    private Transform mCamera;
    private float mSize;

    public void SetTargetObject(GameObject target)
    {
        mTarget = target;
    }

    public void CreateShadow(int resolution, float size, Transform renderCamera)
    {
        mShadow = new GameObject("Shadow(" + mTarget.name + ")");
        mSize = size;
        mCamera = renderCamera;
    }

    public void LateUpdate()
    {
        RaycastHit hit;
        Vector3 from = mTarget.transform.position;
        bool onGround = Physics.Raycast(from + Vector3.up * 0.2f, Vector3.down, out hit, 20f, 1 << GROUND_LAYER);
        mShadow.SetActive(onGround);
        if (onGround)
        {
            mShadow.transform.position = hit.point;
            mShadow.transform.localScale = Vector3.one * (mSize / (1f + hit.distance));
        }
    }

    public void Destroy()
    {
        Object.Destroy(mShadow);
    }
}
