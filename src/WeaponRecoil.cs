/*
 * Kicks the weapon's local rotation up and back with a DOTween yoyo tween; each StartRecoil call
 * replaces the values read from the weapon's data in Start with its arguments.
 */
using DG.Tweening;
using UnityEngine;
using Sirenix.OdinInspector;
using Sirenix.Serialization;

public class WeaponRecoil : MonoBehaviour
{
    public BaseWeapon owner;
    //recoil values
    float _maxRecoilX;
    float _maxRecoilY;
    float _recoilSpeed;


    private void Start()
    {
        owner = GetComponent<BaseWeapon>();
        _maxRecoilX = owner.data.maxRecoilX;
        _maxRecoilY = owner.data.maxRecoilY;
        _recoilSpeed = owner.data.recoilSpeed;
    }

    public void StartRecoil(float maxRecoilXParam, float recoilSpeedParam)
    {
        _maxRecoilX = maxRecoilXParam;
        _recoilSpeed = recoilSpeedParam;
        _maxRecoilY = 0;
        Vector3 recoilRotation = new Vector3(-_maxRecoilX, _maxRecoilY, 0);
        // Two yoyo loops rotate out to -maxRecoilX on x and back again, each leg lasting
        // recoilSpeed seconds, with y forced to zero.
        transform.DOLocalRotate(recoilRotation, _recoilSpeed, RotateMode.Fast).SetLoops(2, LoopType.Yoyo).SetEase(Ease.OutExpo);
    }
}
