using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameBoostManager : MonoBehaviour
{
    /// <summary>
    /// 게임부스트 광고 설정 Json 파일 주소 
    /// </summary>
    string configURL = "https://promo.example/config/?cfg=YOUR_CONFIG_ID";

    void Awake()
    {
        // Survives scene loads so the download coroutines keep running until Close destroys it.
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// 광고 설정 이미지 데이터 다운로드 후 적용 
    /// </summary>
    public void SetGameBoostData()
    {
        // Saved and table defaults are loaded first, so the game has ad data even if the download
        // never finishes.
        SetDefaultData();
        StartCoroutine(DownloadGameBoostData());
    }

    /// <summary>
    /// 게임부스트 정보 기본값 설정 
    /// </summary>
    void SetDefaultData()
    {
        Singleton<SaveDataManager>.Instance.gameBoost.LoadData();
        Singleton<TableManager>.Instance.gameBoost.LoadData();
        Singleton<GameDataManager>.Instance.gameboost.SetTableData();
    }

    /// <summary>
    /// 광고 설정 이미지 및 Json 다운로드
    /// </summary>
    IEnumerator DownloadGameBoostData()
    {
        var www = new WWW(configURL);
        yield return www;

        // On a network error the defaults stay in place and this object is not destroyed.
        if (!string.IsNullOrEmpty(www.error))
            yield break;

        TableGameBoost tableData = Newtonsoft.Json
            .JsonConvert.DeserializeObject<TableGameBoost>(www.text);

        StartCoroutine(CheckEnableImage(tableData));
    }

    /// <summary>
    /// 다운로드할 이미지 있는지 체크 
    /// </summary>
    IEnumerator CheckEnableImage(TableGameBoost tableData)
    {
        // Images are fetched one at a time, and the first failed image stops the loop.
        bool isSuccess = true;

        for (int i = 0, iMax = tableData.androad.Length; i < iMax; ++i)
        {
            if (!isEnableLocal(GetImageName(tableData.androad[i].adimgurl)))
            {
                var www = new WWW(tableData.androad[i].adimgurl);
                yield return www;

                if (!string.IsNullOrEmpty(www.error))
                {
                    isSuccess = false;
                    break;
                }

                // Images are stored under the last URL segment, so two URLs ending in the same
                // file name share one local image.
                Singleton<SaveDataManager>.Instance.gameBoost.AddNewImage(GetImageName(tableData.androad[i].adimgurl), www.bytes);
            }
        }

        // The new configuration is applied only when every missing image was downloaded; after a
        // partial failure the old table stays.
        if (isSuccess)
            SetDownLoadData(tableData);
    }

    /// <summary>
    /// 로컬에 이미지 있는지 체크 
    /// </summary>
    bool isEnableLocal(string imageName)
    {
        // The caller already passes a file name; splitting it again on '/' returns it unchanged.
        string fileName = GetImageName(imageName);
        return Singleton<SaveDataManager>.Instance.gameBoost.GetImageDataByFileName(fileName) != null;
    }

    /// <summary>
    /// 이미지 이름 가져오기  
    /// </summary>
    string GetImageName(string linkURL)
    {
        // With no '/', the whole string is returned; with a trailing '/', an empty name is
        // returned.
        string[] split = linkURL.Split('/');
        return split[split.Length - 1];
    }

    /// <summary>
    /// 다운로드 받은 데이터 적용 
    /// </summary>
    void SetDownLoadData(TableGameBoost tableData)
    {
        Singleton<TableManager>.Instance.gameBoost.m_gameBoost = tableData;
        Singleton<GameDataManager>.Instance.gameboost.SetDownLoadData();
        // Destroying the manager ends it, so another download needs a new instance.
        Close();
    }

    /// <summary>
    /// Manager 삭제 
    /// </summary>
    void Close()
    {
        Destroy(this.gameObject);
    }
}
