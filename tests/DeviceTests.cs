/*
 * Checks device-level singletons against the platform and core count the test sets on Application
 * and SystemInfo. It covers quality detection, vibration that is counted only while enabled, and
 * the texture preloader returning the list it holds.
 */
using System.Collections.Generic;
using CarPhy;
using UnityEngine;
using Xunit;

public class DeviceTests
{
    /// <summary>
    /// The expected table is as follows. Android with 1 core gives Low and Fastest, with no mirror,
    /// render texture or cubemap updates. WindowsEditor with 2 cores gives Mid, Fast and 128. With
    /// 8 cores it gives High, Simple and 256. LinuxPlayer gives High even with 1 core.
    /// </summary>
    [Fact]
    public void QualityFollowsPlatformAndCores()
    {
        Host.NewScene();
        Application.platform = RuntimePlatform.Android;
        SystemInfo.processorCount = 1;
        RuntimeQuality low = RuntimeQualityDetector.Instance().DetectQuality();
        Assert.Equal(EGAME_QUALITY.Low, low.mCurrentQuality);
        Assert.Equal(QualityLevel.Fastest, low.mTargetLevel);
        Assert.False(low.mIsMirror || low.mIsUseRenderTexture);
        Assert.Equal(EUPDATE_CUBE_MAP_TYPE.None, low.mPerFrameUpdateCubemapOneFace);

        Application.platform = RuntimePlatform.WindowsEditor;
        SystemInfo.processorCount = 2;
        RuntimeQuality mid = RuntimeQualityDetector.Instance().DetectQuality();
        Assert.Equal(EGAME_QUALITY.Mid, mid.mCurrentQuality);
        Assert.Equal(QualityLevel.Fast, mid.mTargetLevel);
        Assert.Equal(128, mid.mRenderTextureSize);
        Assert.Equal(EUPDATE_CUBE_MAP_TYPE.PerFrameOneFace, mid.mPerFrameUpdateCubemapOneFace);

        SystemInfo.processorCount = 8;
        RuntimeQuality high = RuntimeQualityDetector.Instance().DetectQuality();
        Assert.Equal(EGAME_QUALITY.High, high.mCurrentQuality);
        Assert.Equal(QualityLevel.Simple, high.mTargetLevel);
        Assert.Equal(256, high.mRenderTextureSize);
        Assert.Equal(EUPDATE_CUBE_MAP_TYPE.PerFrame, high.mPerFrameUpdateCubemapOneFace);

        Application.platform = RuntimePlatform.LinuxPlayer;
        SystemInfo.processorCount = 1;
        Assert.Equal(EGAME_QUALITY.High, RuntimeQualityDetector.Instance().DetectQuality().mCurrentQuality);
        Host.NewScene();
    }

    [Fact]
    public void VibrateReachesTheDeviceOnlyWhileOn()
    {
        // The count is compared with a value read first, so vibrations from other tests do not
        // matter. UseVibrate is switched back on before the assert, so the singleton is left
        // enabled.
        int count = iPhoneUtils.VibrateCount;
        VibrateManager.Instance().Vibrate();
        Assert.Equal(count + 1, iPhoneUtils.VibrateCount);

        VibrateManager.Instance().UseVibrate = false;
        VibrateManager.Instance().Vibrate();
        VibrateManager.Instance().UseVibrate = true;
        Assert.Equal(count + 1, iPhoneUtils.VibrateCount);
    }

    [Fact]
    public void TexturePreLoaderHandsBackItsList()
    {
        TexturePreLoader loader = new GameObject("Preload").AddComponent<TexturePreLoader>();
        TextureLoaderInfo info = new TextureLoaderInfo();
        info.mTexture = new Texture2D(4, 4);
        loader.mTextureArray.Add(info);

        List<TextureLoaderInfo> textures = loader.GetTextures();
        // Assert.Single also fails if the list holds anything besides the one entry added.
        Assert.Same(info, Assert.Single(textures));
        Assert.Same(info.mTexture, textures[0].mTexture);
    }
}
