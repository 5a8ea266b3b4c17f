using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A lineup shown as hero models standing on their formation places (an opponent's heroes or a
/// stage's monsters), made under an object of the window that shows it. Places run in columns of
/// three from the front; isRight makes the lineup face right, with its front column on the right.
/// </summary>
public class TalsaRiaHerosFormationScript : MonoBehaviour
{
    const float PlaceSpace = 1.2f;

    private bool isRight = true;
    private List<GameObject> models = new List<GameObject>();

    public static TalsaRiaHerosFormationScript Create(List<Hero> heros, GameObject parent, bool isRight = true)
    {
        return Create("UIs/Formation/Prefabs/HerosFormation", heros, parent, isRight);
    }

    /// <summary>
    /// The guild war member card's lineup; the card turns its own holder for the enemy side.
    /// </summary>
    public static TalsaRiaHerosFormationScript CreateGongHuiZhan(List<Hero> heros, GameObject parent, bool isRight)
    {
        return Create("UIs/gonghui/gongHuiBattle/HerosFormation", heros, parent, isRight);
    }

    static TalsaRiaHerosFormationScript Create(string path, List<Hero> heros, GameObject parent, bool isRight)
    {
        TalsaRiaHerosFormationScript script = TalsaRiaMgr.LoadControl<TalsaRiaHerosFormationScript>(parent, path);
        script.InitHerosData(heros, isRight);
        return script;
    }

    /// <summary>
    /// Replaces the shown models with the given heroes; models still loading for an earlier call
    /// are dropped.
    /// </summary>
    public void InitHerosData(List<Hero> heros, bool right = true)
    {
        isRight = right;
        StopAllCoroutines();
        foreach (GameObject model in models)
        {
            Destroy(model);
        }
        models.Clear();
        foreach (Hero hero in heros)
        {
            StartCoroutine(CreateModel(hero));
        }
    }

    IEnumerator CreateModel(Hero hero)
    {
        HeroData data = hero.Data;
        AssetBundleRequest resq = DataMgr.LoadCharacterResAsync(data.Model);
        yield return resq;
        GameObject model = Instantiate(resq.asset) as GameObject;
        model.transform.parent = transform;
        float side = isRight ? -1f : 1f;
        model.transform.localPosition = new Vector3(side * (hero.POSITION / 3) * PlaceSpace, 0f, (hero.POSITION % 3 - 1) * PlaceSpace);
        model.transform.localRotation = Quaternion.Euler(0f, -90f * side, 0f);
        model.transform.localScale = new Vector3(data.BagScale, data.BagScale, data.BagScale);
        Helper.SetLayer(model, gameObject.layer);
        Helper.ChangeTexture(model, data.Tex);
        models.Add(model);
    }
}
