using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 照片预览特效 (effect 4): shows the last photo; a tap opens it in the preview panel.
/// </summary>
public class PhotoEff : Effectunit, IPointerDownHandler
{
    public override void SetPhoto(Texture2D photo, Rect rect)
    {
        phpsprite.sprite = Sprite.Create(photo, rect, new Vector2(0.5f, 0.5f));
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        UIManager.Instance.ShowPreviewPhoto(phpsprite.sprite);
    }
}
