using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 메모리를 최적화하기 위해서 Pooling 관리하는 메니져.
/// </summary>
public class PoolingManager : MonoSingleTon<PoolingManager>
{
    /// <summary>
    /// 최상이 parent as hide.
    /// </summary>
    public Transform m_transHide;

    /// <summary>
    /// UILevelListItem Stack.
    /// </summary>
    Stack<UILevelListItem> stackLevelListItem = new Stack<UILevelListItem>();

    /// <summary>
    /// ControllerLetterItem Stack.
    /// </summary>
    Stack<ControllerLetterItem> stackControllerLetterItem = new Stack<ControllerLetterItem>();

    /// <summary>
    /// WordLetterItem Stack.
    /// </summary>
    Stack<WordLetterItem> stackWordLetterItem = new Stack<WordLetterItem>();

    /// <summary>
    /// LetterShadowItem Stack.
    /// </summary>
    Stack<GameObject> stackLetterShadowItem = new Stack<GameObject>();

    /// <summary>
    /// HiddenPresentItem Stack.
    /// </summary>
    Stack<HiddenPresentItem> stackHiddenPresentItem = new Stack<HiddenPresentItem>();

    /// <summary>
    /// HiddenPresentResult Stack.
    /// </summary>
    Stack<HiddenPresentResult> stackHiddenPresentResult = new Stack<HiddenPresentResult>();

    /// <summary>
    /// LetterCoinItem Stack.
    /// </summary>
    Stack<LetterCoinItem> stackLetterCoinItem = new Stack<LetterCoinItem>();

    /// <summary>
    /// CoinItem Stack.
    /// </summary>
    Stack<GameObject> stackCoinItem = new Stack<GameObject>();


    // Use this for initialization
    void Awake()
    {
        // Pooled items are parented under this holder. Because it is inactive, parking an item
        // here hides it without calling SetActive on the item, so the item keeps its own active
        // flag.
        if (this.m_transHide == null)
        {
            // Created only when no holder was assigned in the inspector. It is made a child of
            // this manager so it shares the manager's lifetime.
            GameObject go = new GameObject("Hide");
            go.SetActive(false);
            this.m_transHide = go.transform;
            this.m_transHide.SetParent(transform);
        }
    }

    /// <summary>
    /// UILevelListItem 생성.
    /// </summary>
    void CreateLevelListItem()
    {
        // The prefab is loaded on every refill, not cached. Refills happen only when the stack is
        // empty, so the load is not per pop.
        GameObject prefab = Resources.Load<GameObject>("ScrollItem/UILevelListItem");
        // Items are made in batches of five. The first pop on an empty stack creates five items,
        // hands out one and leaves four parked for later pops.
        for (int i = 0; i < 5; i++)
        {
            GameObject obj = GameObject.Instantiate(prefab);
            UILevelListItem item = obj.GetComponent<UILevelListItem>();
            // New items go through Push so that they start parked under the hidden holder, exactly
            // like returned items.
            this.PushLevelListItem(item);
        }
    }

    /// <summary>
    /// UILevelListItem 생성 혹은 꺼내기.
    /// </summary>
    public UILevelListItem PopLevelListItem()
    {
        // An empty stack is refilled before Pop, so this method never throws for an empty pool.
        // The pool grows and never shrinks.
        if (stackLevelListItem.Count == 0) this.CreateLevelListItem();
        // The returned item is still parented under the hidden holder. The caller must reparent it
        // before it can appear.
        return stackLevelListItem.Pop();
    }

    /// <summary>
    /// UILevelListItem 넣기.
    /// </summary>
    public void PushLevelListItem(UILevelListItem item)
    {
        // Returning an item hides it by reparenting. Nothing checks for duplicates, so pushing the
        // same item twice would hand it out to two callers later.
        item.transform.SetParent(this.m_transHide);
        stackLevelListItem.Push(item);
    }


    /// <summary>
    /// ControllerLetterItem 생성.
    /// </summary>
    void CreateControllerLetterItem()
    {
        // These follow the same pattern as the level list items: load on refill, batches of five,
        // park through Push.
        GameObject prefab = Resources.Load<GameObject>("Prefab/ControllerLetterItem");
        for (int i = 0; i < 5; i++)
        {
            GameObject obj = GameObject.Instantiate(prefab);
            ControllerLetterItem item = obj.GetComponent<ControllerLetterItem>();
            this.PushControllerLetterItem(item);
        }
    }

    /// <summary>
    /// ControllerLetterItem 생성 혹은 꺼내기.
    /// </summary>
    public ControllerLetterItem PopControllerLetterItem()
    {
        // The stack is refilled on empty, so Pop always succeeds as long as the prefab loads.
        if (stackControllerLetterItem.Count == 0) this.CreateControllerLetterItem();
        return stackControllerLetterItem.Pop();
    }

    /// <summary>
    /// ControllerLetterItem 넣기.
    /// </summary>
    public void PushControllerLetterItem(ControllerLetterItem item)
    {
        // The item is parked under the inactive holder so it stops rendering until it is popped
        // and reparented.
        item.transform.SetParent(this.m_transHide);
        stackControllerLetterItem.Push(item);
    }


    /// <summary>
    /// WordLetterItem 생성.
    /// </summary>
    void CreateWordLetterItem()
    {
        GameObject prefab = Resources.Load<GameObject>("Prefab/WordLetterItem");
        for (int i = 0; i < 5; i++)
        {
            GameObject obj = GameObject.Instantiate(prefab);
            WordLetterItem item = obj.GetComponent<WordLetterItem>();
            this.PushWordLetterItem(item);
        }
    }

    /// <summary>
    /// WordLetterItem 생성 혹은 꺼내기.
    /// </summary>
    public WordLetterItem PopWordLetterItem()
    {
        if (stackWordLetterItem.Count == 0) this.CreateWordLetterItem();
        return stackWordLetterItem.Pop();
    }

    /// <summary>
    /// WordLetterItem 넣기.
    /// </summary>
    public void PushWordLetterItem(WordLetterItem item)
    {
        item.transform.SetParent(this.m_transHide);
        stackWordLetterItem.Push(item);
    }


    /// <summary>
    /// LetterShadowItem 생성.
    /// </summary>
    void CreateLetterShadowItem()
    {
        // These shadows are pooled as bare GameObjects. Pushing one back does no component reset;
        // only its parent changes.
        GameObject prefab = Resources.Load<GameObject>("Prefab/LetterShadowItem");
        for (int i = 0; i < 5; i++)
        {
            GameObject item = GameObject.Instantiate(prefab);
            this.PushLetterShadowItem(item);
        }
    }

    /// <summary>
    /// LetterShadowItem 생성 혹은 꺼내기.
    /// </summary>
    public GameObject PopLetterShadowItem()
    {
        if (stackLetterShadowItem.Count == 0) this.CreateLetterShadowItem();
        return stackLetterShadowItem.Pop();
    }

    /// <summary>
    /// LetterShadowItem 넣기.
    /// </summary>
    public void PushLetterShadowItem(GameObject item)
    {
        item.transform.SetParent(this.m_transHide);
        stackLetterShadowItem.Push(item);
    }


    /// <summary>
    /// HiddenPresentItem 생성.
    /// </summary>
    void CreateHiddenPresentItem()
    {
        // Same batch-of-five refill as the other pools.
        GameObject prefab = Resources.Load<GameObject>("Prefab/HiddenPresentItem");
        for (int i = 0; i < 5; i++)
        {
            GameObject obj = GameObject.Instantiate(prefab);
            HiddenPresentItem item = obj.GetComponent<HiddenPresentItem>();
            this.PushHiddenPresentItem(item);
        }
    }

    /// <summary>
    /// HiddenPresentItem 생성 혹은 꺼내기.
    /// </summary>
    public HiddenPresentItem PopHiddenPresentItem()
    {
        if (stackHiddenPresentItem.Count == 0) this.CreateHiddenPresentItem();
        return stackHiddenPresentItem.Pop();
    }

    /// <summary>
    /// HiddenPresentItem 넣기.
    /// </summary>
    public void PushHiddenPresentItem(HiddenPresentItem item)
    {
        item.transform.SetParent(this.m_transHide);
        stackHiddenPresentItem.Push(item);
    }


    /// <summary>
    /// HiddenPresentResult 생성.
    /// </summary>
    void CreateHiddenPresentResult()
    {
        // Same batch-of-five refill as the other pools.
        GameObject prefab = Resources.Load<GameObject>("Prefab/HiddenPresentResult");
        for (int i = 0; i < 5; i++)
        {
            GameObject obj = GameObject.Instantiate(prefab);
            HiddenPresentResult item = obj.GetComponent<HiddenPresentResult>();
            this.PushHiddenPresentResult(item);
        }
    }

    /// <summary>
    /// HiddenPresentResult 생성 혹은 꺼내기.
    /// </summary>
    public HiddenPresentResult PopHiddenPresentResult()
    {
        if (stackHiddenPresentResult.Count == 0) this.CreateHiddenPresentResult();
        return stackHiddenPresentResult.Pop();
    }

    /// <summary>
    /// HiddenPresentResult 넣기.
    /// </summary>
    public void PushHiddenPresentResult(HiddenPresentResult item)
    {
        item.transform.SetParent(this.m_transHide);
        stackHiddenPresentResult.Push(item);
    }


    /// <summary>
    /// LetterCoinItem 생성.
    /// </summary>
    void CreateLetterCoinItem()
    {
        // The component itself is loaded and instantiated, so Instantiate returns the
        // LetterCoinItem directly without a GetComponent lookup.
        LetterCoinItem prefab = Resources.Load<LetterCoinItem>("Prefab/LetterCoinItem");
        for (int i = 0; i < 5; i++)
        {
            LetterCoinItem item = GameObject.Instantiate(prefab);
            this.PushLetterCoinItem(item);
        }
    }

    /// <summary>
    /// LetterCoinItem 생성 혹은 꺼내기.
    /// </summary>
    public LetterCoinItem PopLetterCoinItem()
    {
        if (stackLetterCoinItem.Count == 0) this.CreateLetterCoinItem();
        return stackLetterCoinItem.Pop();
    }

    /// <summary>
    /// LetterCoinItem 넣기.
    /// </summary>
    public void PushLetterCoinItem(LetterCoinItem item)
    {
        // This pool alone resets items on return. It renames the object and calls Release before
        // parking it, so popped items come back in a reset state.
        item.gameObject.name = "Star";
        item.Release();
        item.transform.SetParent(this.m_transHide);
        stackLetterCoinItem.Push(item);
    }

    /// <summary>
    /// CoinItem 생성.
    /// </summary>
    void CreateCoinItem()
    {
        GameObject prefab = Resources.Load<GameObject>("Prefab/CoinItem");
        // Coins refill ten at a time rather than five.
        for (int i = 0; i < 10; i++)
        {
            GameObject obj = GameObject.Instantiate(prefab);
            this.PushCoinItem(obj);
        }
    }

    /// <summary>
    /// CoinItem 생성 혹은 꺼내기.
    /// </summary>
    public GameObject PopCoinItem()
    {
        if (stackCoinItem.Count == 0) this.CreateCoinItem();
        return stackCoinItem.Pop();
    }

    /// <summary>
    /// CoinItem 넣기.
    /// </summary>
    public void PushCoinItem(GameObject item)
    {
        // Only the parent is changed here. Any other state on the coin stays as the last user left
        // it.
        item.transform.SetParent(this.m_transHide);
        stackCoinItem.Push(item);
    }
}
