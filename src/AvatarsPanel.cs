/*
 * Fills a scroll area with avatar cells taken from a fixed, prebuilt pool, one cell per frame. On
 * close it returns every pooled cell to the pool container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AvatarsPanel : MonoBehaviour
{
	public GameObject avatarPrefab;
	public Transform scrollRect;
	public Transform poolContainer;
	public List<AvatarItemView> avatarItemPool;

	public void renderAvatarPanel(AvatarsModel avatarsList)
	{
		OnAvatarsUpdate(avatarsList);
	}

	public void onPanelClose()
	{
		// Unparents every child of the scroll area before the pool cells are parented back to
		// poolContainer with position and scale reset.
		scrollRect.DetachChildren ();
		makePoolParent ();
	}

	private void makePoolParent ()
	{
		for (int i=0; i<avatarItemPool.Count;i++) {
			GameObject item = avatarItemPool[i].gameObject;
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
			item.transform.SetParent (poolContainer, false);
		}
	}

	private void OnAvatarsUpdate(AvatarsModel avatarsModel)
	{
		if (avatarsModel == null || avatarsModel.avatars == null) {
			return;
		}

		StartCoroutine(renderAvatars(avatarsModel.avatars));
	}

	private IEnumerator renderAvatars(List<AvatarModel> avatars)
	{
		// Yields after each avatar, so N avatars take N frames to appear.
		int count = avatars.Count;
		for (int i = 0; i < count; i++)
		{
			AvatarModel avatar = avatars[i];
			updateOrGenerateAvatarItemViewAtIndex(avatar,i);
			yield return null;
		}
	}

	private void updateOrGenerateAvatarItemViewAtIndex (AvatarModel avatar,int index)
	{
		// Avatars without a URL are skipped and their pool cell is left alone. The index still
		// advances, so pool slot i always belongs to avatar i.
		if (avatar == null || string.IsNullOrEmpty(avatar.avatarURL)) {
			return;
		}
		try {
			// An index past the pool size throws here and is logged, so avatars beyond the pool's
			// count are not shown.
			AvatarItemView avatarItemView = avatarItemPool [index];
			GameObject avatarObject = avatarItemView.gameObject;
			avatarObject.transform.SetParent (scrollRect, false);
			avatarObject.transform.localScale = new Vector3 (1, 1, 1);
			// A null panel means selecting a cell notifies no panel about the current selection.
			avatarItemView.renderAvatarItemView (avatar, null);
		}
		catch (Exception e)
		{
			Debug.LogError ("Error in Avatar Panels Display: " + e);
		}
	}
}
