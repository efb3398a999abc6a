using Cinemachine;
using System;
using Unity.Netcode;
using Unity.Netcode.Components;
using UnityEngine;
using UnityEngine.UI;

public partial class NumberBox : MonoBehaviour
{
    public int index;
    // The tile's current cell, which UpdatePos keeps as it moves.
    private int x, y;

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
        x = i;
        y = j;
        gameObject.name = $"Box ({index})";
        GetComponentInChildren<Image>().sprite = sprite;
        // The listener reads the tile's current cell, so a tile that has moved reports where it is now.
        GetComponent<Button>().onClick.AddListener(() => { swapFunc(x, y); });
    }

    public void UpdatePos(int i, int j)
    {
        x = i;
        y = j;
        StartCoroutine(Animation(i, j));
    }

    public bool IsEmpty()
    {
        return this.index == -1;
    }
}
