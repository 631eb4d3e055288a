/*
 * Drives DownloadGameAssets through two failed map downloads, stepping the engine frame by frame.
 * A bundle that can't be found must set the error flag, log a line starting "Error : " and raise
 * the notification screen. A bundle whose server never answers must time out, reset its
 * MapDownloaded flag and let CONTINUE lead to the Store scene. Dispose clears the static
 * store-menu flag that the second test sets.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>Map bundle downloads (DownloadGameAssets) when the bundle can't be had.</summary>
public class AssetDownloadTests : EngineTest, IDisposable
{
	public void Dispose() => SceneLoader.isStoreMenu = false;

	[Fact]
	public void ABundleNotOnThisMachineShowsTheNetworkError()
	{
		DownloadGameAssets downloads = Spawn<DownloadGameAssets>();
		Engine.Step();
		int id = downloads.DownloadAsset("MissingMap.unity3d");
		Assert.True(Engine.StepUntil(() => downloads.getDownloadingAsset(id).error, 20));
		Assert.False(downloads.getDownloadingAsset(id).isDone);
		Assert.Contains(Engine.Log, line => line.StartsWith("Error : "));
		Assert.True(NotificationScreenScript.instance);
	}

	[Fact]
	public void ABundleThatNeverArrivesTimesOutResetsTheMapAndGoesToTheStore()
	{
		// Port 0 takes any free port, and nothing ever accepts or replies, so the request can only
		// end by timing out.
		var silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		try
		{
			AppPrefsNew.SetInt("MapDownloaded4", 1);
			DownloadGameAssets downloads = Spawn<DownloadGameAssets>();
			Engine.Step();
			downloads.AssetsDownloadLink = "http://localhost:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/";
			downloads.CacheAsset("Map4.unity3d", 4);
			Engine.Step(50);
			Assert.True(downloads.isDownloading);
			Assert.True(Engine.StepUntil(() => !downloads.isDownloading, 100));
			Assert.Equal(0, AppPrefsNew.GetInt("MapDownloaded4", 1));
			Assert.Null(downloads.currentCached);
			Engine.Press("CONTINUE");
			Assert.True(Engine.StepUntil(() => Engine.LoadedScenes.Count > 0, 100));
			Assert.Equal(new[] { "Store" }, Engine.LoadedScenes);
			Assert.True(SceneLoader.isStoreMenu);
		}
		finally
		{
			silent.Stop();
		}
	}
}
