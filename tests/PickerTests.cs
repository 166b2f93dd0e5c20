/*
 * Checks the item pickers. Each takes a picked index, hides the item bar, flies a copy from that
 * button to its slot for a second, then shows only that slot of its category and sparkles there.
 * PickEachCategory builds slots, copies and buttons for any manager type and wires them by
 * reflection, because each manager names its fields and methods after its categories. The head
 * picker and the tab switcher are built by hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PickerTests : Scene
{
    readonly GameObject bar, sparkle;

    public PickerTests()
    {
        bar = Make("bar");
        sparkle = Make("Sparkle");
    }

    /// <summary>
    /// GetField returns null for a name the type lacks, so a misspelled category fails here with an
    /// exception rather than at compile time.
    /// </summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);

    static void Call(object target, string method, int id) => target.GetType().GetMethod(method).Invoke(target, new object[] { id });

    /// <summary>
    /// Each category c has slots at (i, c), copies to fly and buttons at (i, -4). Picking item 2 of
    /// each category in turn flies its copy over one second, then shows only that slot of the
    /// category and sparkles there. A disabled manager ignores a pick.
    /// </summary>
    void PickEachCategory<T>(params string[] categories) where T : MonoBehaviour
    {
        T manager = Make("manager").AddComponent<T>();
        (string field, string method)[] named = categories.Select(c => c.Split(':')).Select(c => (c[0], c.Length > 1 ? c[1] : c[0])).ToArray();
        // Each category is either one name or field:method, so "Khung:Khug" sets listKhung but
        // calls OnClickListKhug.
        GameObject[][] slots = new GameObject[named.Length][];
        for (int c = 0; c < named.Length; c++)
        {
            // Slot i of category c sits at (i, c), and only slot 0 is shown at first.
            slots[c] = Enumerable.Range(0, 3).Select(i => Make("slot", i, c, active: i == 0)).ToArray();
            Set(manager, "list" + named[c].field, slots[c]);
            Set(manager, "list" + named[c].field + "_Prefab", Enumerable.Range(0, 3).Select(i => Make("copy", 0, -9)).ToArray());
            Set(manager, "listButton" + named[c].field, Enumerable.Range(0, 3).Select(i => Make("button", i, -4)).ToArray());
        }
        Set(manager, "effect", sparkle);
        Set(manager, "barItem", bar);
        Host.Frame();
        for (int c = 0; c < named.Length; c++)
        {
            bar.SetActive(true);
            Call(manager, "OnClickList" + named[c].method, 2);
            Mark();
            Assert.False(bar.activeSelf);
            At(0.5f);
            Vector3 flying = GameObject.Find("copy(Clone)").transform.position;
            Assert.Equal(2, flying.x);
            // Button 2 is at (2, -4) and slot 2 at (2, c), so halfway through the flight the copy
            // is at x = 2 and y = (c - 4) / 2; for c = 0 that is y = -2.
            Assert.InRange(flying.y, (c - 4) / 2f - 0.01f, (c - 4) / 2f + 0.01f);
            At(1.05f);
            Assert.Null(GameObject.Find("copy(Clone)"));
            Assert.Equal(new Vector3(2, c), GameObject.Find("Sparkle(Clone)").transform.position);
            for (int d = 0; d < named.Length; d++)
            {
                // Categories up to the current one show slot 2 only, while later ones still show
                // slot 0. After the second of four picks, categories 0 and 1 read false, false,
                // true and categories 2 and 3 read true, false, false.
                Assert.Equal(new[] { d > c, false, d <= c }, slots[d].Select(s => s.activeSelf));
            }
            Host.Run(5);
        }
        // Slot 2 of category 0 was already shown by the first pick, so only the bar staying up
        // shows that the disabled manager ignored this pick.
        manager.enabled = false;
        bar.SetActive(true);
        Call(manager, "OnClickList" + named[0].method, 0);
        Host.Run(1.1f);
        Assert.True(bar.activeSelf && slots[0][2].activeSelf);
    }

    [Fact]
    public void DressUpPicksShowOnlyThePickedItemOfEachOfNineCategories() =>
        PickEachCategory<ManagerItem2>("Ao", "Quan", "Kinh", "PK", "Giay", "HoaTai", "No", "VongCo", "Mu");

    [Fact]
    public void ClickItemPicksShowOnlyThePickedItemOfEachOfFourCategories() =>
        PickEachCategory<ManagerClickItem>("Item1", "Item2", "Item3", "Item4");

    [Fact]
    public void DecorationPicksShowOnlyThePickedItemOfEachOfFourCategories() =>
        PickEachCategory<ManagerItem5>("Buom", "Hoa", "Khung:Khug", "No");

    [Fact]
    public void HeadPickFliesToTheHeadSwapsItsSpriteAndShowsThePhotoButton()
    {
        ManagerItem4 manager = Make("manager").AddComponent<ManagerItem4>();
        GameObject boy = Make("boy", -2, 2), girl = Make("girl", 2, 2);
        boy.AddComponent<SpriteRenderer>();
        girl.AddComponent<SpriteRenderer>();
        Sprite[] sprites = Enumerable.Range(0, 2).Select(i => Sprite.Create(null, default, default)).ToArray();
        GameObject[] copies = Enumerable.Range(0, 3).Select(i => Make("copy", 0, -9)).ToArray(), buttons = Enumerable.Range(0, 3).Select(i => Make("button", i, -4)).ToArray();
        (manager.dauNvNam, manager.dauNvNu, manager.listSpriteNam, manager.listSpriteNu, manager.effect, manager.barItem) = (boy, girl, sprites, sprites.Reverse().ToArray(), sparkle, bar);
        (manager.listItem1_Prefab, manager.listButtonItem1, manager.listItem2_Prefab, manager.listButtonItem2, manager.btnChupAnh) = (copies, buttons, copies, buttons, Make("photo", active: false));
        Host.Frame();
        manager.OnClickListNvNam(1);
        Mark();
        Assert.False(bar.activeSelf);
        At(0.5f);
        // The boy's head is at (-2, 2) and button 1 at (1, -4), so halfway through the flight the
        // copy is near x = -0.5.
        Assert.InRange(GameObject.Find("copy(Clone)").transform.position.x, -0.51f, -0.49f);
        At(1.05f);
        Assert.Null(GameObject.Find("copy(Clone)"));
        Assert.Same(sprites[1], boy.GetComponent<SpriteRenderer>().sprite);
        Assert.True(manager.btnChupAnh.activeSelf && Sparkled);

        manager.btnChupAnh.SetActive(false);
        manager.OnClickListNvNam(2);
        // The girl's sprite list is the boy's reversed, so her pick 1 gives sprites[0]. The boy's
        // pick 2, made in the same second, leaves his sprite at sprites[1].
        manager.OnClickListNvNu(1);
        Host.Run(1.05f);
        Assert.Same(sprites[1], boy.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(sprites[0], girl.GetComponent<SpriteRenderer>().sprite);
        Assert.True(manager.btnChupAnh.activeSelf);
    }

    [Fact]
    public void TabChangeShowsOnlyThatTabAndOpensTheItemBar()
    {
        ManagerUILv3 tabs = Make("tabs").AddComponent<ManagerUILv3>();
        (tabs.listUI, tabs.barItem) = (new[] { Make("tab0"), Make("tab1"), Make("tab2") }, bar);
        bar.SetActive(false);
        tabs.ChangItem(1);
        Assert.Equal(new[] { false, true, false }, tabs.listUI.Select(t => t.activeSelf));
        Assert.True(bar.activeSelf);
    }
}
