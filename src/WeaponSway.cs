/*
 * Offsets and tilts the weapon opposite to the input given to UpdateSway, easing toward the target
 * through two reusable DOTween tweeners. Start reads tuning values from the weapon's data and
 * calls ResetSway. ResetSway records the rest position and creates the tweeners with auto-kill
 * off, so ChangeValues can retarget them on every call. UpdateSway needs ResetSway to have run
 * first.
 */
using DG.Tweening;
using UnityEngine;
using Sirenix.OdinInspector;
using Sirenix.Serialization;

public class WeaponSway : MonoBehaviour
{
    public BaseWeapon owner;
    float _swayAmount;
    float _maxSwayAmount;
    float _swaySmooth;
    float _smoothRotation;
    //rotation vars
    float _tiltAngle;
    Vector3 def;

    Tweener moveTweener;
    Tweener rotateTweener;

    private void Start()
    {
        owner = GetComponent<BaseWeapon>();
        _swayAmount = owner.data.swayAmount;
        _maxSwayAmount = owner.data.maxSwayAmount;
        _swaySmooth = owner.data.swaySmooth;
        _smoothRotation = owner.data.smoothRotation;
        _tiltAngle = owner.data.tiltAngle;
        ResetSway();
    }

    public void ResetSway()
    {
        def = transform.localPosition;
        moveTweener = transform.DOLocalMove(transform.localPosition, _swaySmooth).SetAutoKill(false);
        rotateTweener = transform.DOLocalRotate(Vector3.zero, _smoothRotation).SetAutoKill(false);

    }
    public void UpdateSway(float x, float y)
    {
        float moveX = -x * _swayAmount;
        float moveY = -y * _swayAmount;
        // Each axis is capped separately, e.g. x 3 with swayAmount 0.02 gives -0.06, which becomes
        // -0.05 if maxSwayAmount is 0.05.
        moveX = Mathf.Clamp(moveX, -_maxSwayAmount, _maxSwayAmount);
        moveY = Mathf.Clamp(moveY, -_maxSwayAmount, _maxSwayAmount);
        Vector3 swayMove = new Vector3(def.x + moveX, def.y + moveY, def.z);

        moveTweener.ChangeValues(transform.localPosition, swayMove, _swaySmooth); //lerp to the sway move

        //rotation
        float rotateX = -x * _tiltAngle;
        float rotateY = y * _tiltAngle;

        // Horizontal input turns the weapon about y and vertical input turns it about x.
        Vector3 swayRotation = new Vector3(rotateY, rotateX, 0);
        rotateTweener.ChangeValues(transform.localRotation.eulerAngles, swayRotation, _smoothRotation); //lerp rotation
    }
}
