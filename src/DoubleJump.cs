/*
 * Double jump ability, with no behaviour beyond the base ability.
 */
using UnityEngine;

public class DoubleJump : BaseAbility
{

}
