/*
 * Keeps a last-in, first-out stack of GameObjects that is created in Awake, so push and pop must
 * not run before Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Networking;

public class StackForGameObject : MonoBehaviour
{
    public GameObject toast;
    public Text toastText;
    public GameObject coinsPurchase;
    Stack<GameObject> obj;
    void Awake()
    {
        obj = new Stack<GameObject>();
          }
    // Adding element to stack
    public void pushGameObject(GameObject gameobject)
    {
        obj.Push(gameobject);
    }
    //Removing element from stack
    public void popGameObject()
    {
        // Pop on an empty stack throws InvalidOperationException. The removed object is discarded
        // without being deactivated.
        obj.Pop();
    }
}
