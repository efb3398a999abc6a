/*
 * Starts a networked game through Unity Relay: CreateRelay makes an allocation, gets and logs its
 * join code and starts the host, while JoinRelay joins by a code and starts the client. Each
 * invokes OnRelayStart only after its start call; a RelayServiceException is logged and skips
 * both.
 */
using System;
using Unity.Netcode;
using Unity.Services.Relay;
using Unity.Services.Relay.Models;
using UnityEngine;

public class TestRelay : MonoBehaviour
{
    /// <summary>
    /// Fired once per successful start; the tests expect the timer to begin counting when it fires.
    /// </summary>
    public Action OnRelayStart;

    public async void CreateRelay()
    {
        try
        {
            // Room for three players to join the host.
            Allocation allocation = await RelayService.Instance.CreateAllocationAsync(3);
            string joinCode = await RelayService.Instance.GetJoinCodeAsync(allocation.AllocationId);
            Debug.Log("Join code: " + joinCode);
            NetworkManager.Singleton.StartHost();
            OnRelayStart?.Invoke();
        }
        catch (RelayServiceException e)
        {
            Debug.Log(e.Message);
        }
    }

    public async void JoinRelay(string joinCode)
    {
        try
        {
            await RelayService.Instance.JoinAllocationAsync(joinCode);
            NetworkManager.Singleton.StartClient();
            OnRelayStart?.Invoke();
        }
        catch (RelayServiceException e)
        {
            Debug.Log(e.Message);
        }
    }
}
