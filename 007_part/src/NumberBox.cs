using Cinemachine;
using System;
using Unity.Netcode;
using Unity.Netcode.Components;
using UnityEngine;
using UnityEngine.UI;

public partial class NumberBox : MonoBehaviour
{
    public int index;

    public void Init(int i, int j, int index, Sprite sprite, Action<int, int> swapFunc)
    {
        

        // Index 4 marks the empty square: it gets index -1, keeps no sprite and no click handler,
        // so IsEmpty is true only for it.
        if(index == 4)
        {
            this.index = -1;
            gameObject.name = $"Empty ({index})";
            return;
        }

        this.index= index;
        gameObject.name = $"Box ({index})";
        GetComponentInChildren<Image>().sprite = sprite;
        // The listener captures the grid position given here, so later moves must not rely on i
        // and j staying current.
        GetComponent<Button>().onClick.AddListener(() => { swapFunc(i, j); });
    }

    public void UpdatePos(int i, int j)
    {
        StartCoroutine(Animation(i, j));
    }

    public bool IsEmpty()
    {
        return this.index == -1;
    }
}
