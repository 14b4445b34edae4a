/*
 * Loads a user's profile picture from the Facebook Graph picture endpoint into MImage components
 * and caches the resulting sprite per user id. RequestHeadImage applies a cached sprite at once.
 * Otherwise it queues the image in a pending list and starts the Request coroutine on that image,
 * unless a download for the same user is still running. Request waits for the download, turns it
 * into a sprite, applies it to every queued image for that user and dequeues them. wwwDic holds
 * the running download per user so that repeated requests share it.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UI.MUI;

public class FaceBookHeadImageTools
{
    /// <summary>
    /// Created lazily by GetInstance, so all callers share one cache and one pending list.
    /// </summary>
    public static FaceBookHeadImageTools instance;
    /// <summary>
    /// One entry per RequestHeadImage call; several entries can share a user id and all receive the
    /// same sprite.
    /// </summary>
    private List<MIMgaeLoadData> mImageDataList = new List<MIMgaeLoadData>();

    private Dictionary<string, Sprite> spriteDic = new Dictionary<string, Sprite>();

    private Dictionary<string, WWW> wwwDic = new Dictionary<string, WWW>();

   public FaceBookHeadImageTools()
   { }

   public static FaceBookHeadImageTools GetInstance()
   {
        if (instance == null)
        {
            instance = new FaceBookHeadImageTools();
        }

        return instance;
    }

    /// <summary>
    /// 请求头像
    /// </summary>
    public void RequestHeadImage(string userId, MImage image)
    {
        // Inactive objects are skipped because Unity cannot start a coroutine on them.
        if(!image.gameObject.active)
        {
            return;
        }

        Sprite sprite;

        if(spriteDic.TryGetValue(userId, out sprite))
        {
            image.imgUrl = string.Empty;
            image.uImage.sprite = sprite;
            image.SetGraphicCircle();

            Graphic graphic = image.GetComponent<Graphic>();

            if (graphic && graphic.material)
            {
                // Resets the shader's UV range to the whole texture, (0,0) to (1,1), so the full
                // picture shows.
                graphic.material.SetVector("_uvMinMax", new Vector4(0f, 0f, 1f, 1f));
            }

            return;
        }

        bool isExist = false;
        foreach (MIMgaeLoadData data in mImageDataList)
        {
            if(data.GetUserId() == userId)
            {
                isExist = true;
                break;
            }
        }

        WWW pending;
        // A leftover entry whose download is missing or already done does not block a new
        // download.
        if (isExist && (!wwwDic.TryGetValue(userId, out pending) || pending.isDone))
        {
            isExist = false;
        }

        mImageDataList.Add(new MIMgaeLoadData(userId, image));

        // A request starts a download unless one for this user is still running; later ones just
        // wait in the list.
        if(!isExist)
        {
            try
            {
                UnityEngine.Debug.Log("请求头像！！");
                image.StartCoroutine(Request(userId));
            }
            catch (Exception)
            {
                
            }
         }
    }

    private IEnumerator Request(string requestUserId)
    {
        if(mImageDataList.Count <= 0)
        {
            yield break;
        }

        UnityEngine.Debug.Log("开始拿头像！！");
        string userId = requestUserId;

        if (userId == string.Empty)
        {
            yield break;
        }

       WWW www = new WWW
           (
           "https://graph.facebook.com/"
            + userId
           + "/picture?type=large"
          );
        wwwDic[userId] = www;

        // Suspends the coroutine until the download finishes or fails.
        yield return www;
        if (www != null && www.texture)
        {
            UnityEngine.Debug.Log("拿到了！！");
            Texture2D texture = new Texture2D(www.texture.width, www.texture.height);
            www.LoadImageIntoTexture(texture);

            UnityEngine.Debug.Log("width" + texture.width + "height" + texture.height);

            // Vector2.zero puts the sprite's pivot at its bottom-left corner.
            Sprite sprite  = Sprite.Create(texture, new Rect(0, 0, www.texture.width, www.texture.height), Vector2.zero);

            // Walks backwards so removing an entry does not shift the ones still to be visited.
            for(int i = mImageDataList.Count - 1; i >= 0; i--)
            {
                if (mImageDataList[i].GetUserId() == userId)
                {
                    if(mImageDataList[i].GetMImage() != null)
                    {
                        mImageDataList[i].GetMImage().imgUrl = string.Empty;
                        mImageDataList[i].GetMImage().uImage.sprite = sprite;
                        mImageDataList[i].GetMImage().SetGraphicCircle();

                        Graphic graphic = mImageDataList[i].GetMImage().GetComponent<Graphic>();

                        if (graphic && graphic.material)
                        {
                            graphic.material.SetVector("_uvMinMax", new Vector4(0f, 0f, 1f, 1f));
                        }
                        
                        UnityEngine.Debug.Log("设置结束！！");
                    }
                    mImageDataList.Remove(mImageDataList[i]);
                }
            }

            // Two overlapping downloads for one user could both reach here, so only the first
            // sprite is stored.
            if (!spriteDic.ContainsKey(userId))
            {
                spriteDic.Add(userId, sprite);
            }
        }
        else
        {
            // On failure, waiting images are dropped so that a later request can retry.
            mImageDataList.RemoveAll(d => d.GetUserId() == userId);
        }

        WWW current;
        // Clears the entry only if it still points to this download, so a newer download for the
        // user stays tracked.
        if (wwwDic.TryGetValue(userId, out current) && current == www)
        {
            wwwDic.Remove(userId);
        }
    }
}
