/*
 * Grows, lowers and fades a shadow sprite while the player is in the air, driven by player state
 * changes from GameData. Jump, PreSpringJump and PreFly start the per-frame update, and the Null
 * state stops it and restores scale and position.
 */
using UnityEngine;

public class ShadowController : MonoBehaviour
{
    public tk2dSprite sprite;

    private bool isActiveChange;

    private float changeDelta;

    void OnEnable()
    {
        GameData.Instance.PlayerStateChangeEvent += PlayerStateChange;
    }

    void OnDisable()
    {
        if (GameData.HasInstance)
        {
            GameData.Instance.PlayerStateChangeEvent -= PlayerStateChange;
        }
    }

    private void PlayerStateChange(PlayerState playerState)
    {
        switch (playerState)
        {
            case PlayerState.Jump:
            case PlayerState.PreSpringJump:
            case PlayerState.PreFly:
                isActiveChange = true;
                break;
            case PlayerState.Null:
                isActiveChange = false;
                transform.localScale = Vector3.one;
                transform.localPosition = Vector3.zero;
                break;
        }
    }

    void LateUpdate()
    {
        if (!isActiveChange)
        {
            return;
        }

        // At player height 1, changeDelta is 0.5: the shadow moves down 1 to stay at ground level,
        // with scale 1.5 and alpha 0.5. At height 2, alpha reaches 0.
        changeDelta = PlayerController.Instance.transform.localPosition.y * 0.5f;
        transform.localPosition = new Vector3(0, -PlayerController.Instance.transform.localPosition.y, 0);
        transform.localScale = new Vector3(changeDelta, changeDelta, changeDelta) + Vector3.one;
        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1 - changeDelta);
    }
}
