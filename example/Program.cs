// Does the engine's part for the entertainment and PVP ranking screens: loads the sheets, starts the
// controller and takes each command-line argument as a tap, printing what the screen would show.
using System;
using System.Reflection;
using AdsWatchItem = EntertainmentController.AdsWatchItem;

// The sheets are filled before anything else, as the tests do before building a controller.
SheetLoader.Load();
var controller = EntertainmentController.Instance;
controller.InitChestAds();

// Receives the units an ad changed. Chest progress is printed from ChestAdsItem, and every other
// unit is read back from its saved file, "GameUnit" plus the unit's name.
controller.OnWatchVideoCompleted = units =>
{
    foreach (var unit in units)
    {
        if (unit == GameUnit.Chest)
        {
            var chest = controller.ChestAdsItem;
            Console.WriteLine($"  {unit}: {chest.kind} {chest.counter}/{chest.targetPoint}, can open: {chest.CanOpenChest()}");
        }
        else
        {
            Console.WriteLine($"  {unit}: {SaveLoadHandler.Load<int>("GameUnit" + unit)}");
        }
    }
};
EntertainmentController.OnSpinTicketChanged += balance => Console.WriteLine($"  spin tickets: {balance}");

// A count-taking tap reads the following argument with ++i, so "addspin 3 usespin 2" is two taps.
// If the number is missing, args[++i] throws, and if it is not an integer, int.Parse throws.
for (int i = 0; i < args.Length; i++)
{
    Console.WriteLine($"> {args[i]}");
    switch (args[i])
    {
        case "gem":
            Watch(controller.GemAdsItem, controller.WatchGemAds);
            break;
        case "module":
            Watch(controller.ModuleAdsItem, controller.WatchModuleAds);
            break;
        case "chest":
            Watch(controller.ChestAdsItem, controller.WatchChestAds);
            break;
        case "addspin":
            controller.AddSpinTicket(int.Parse(args[++i]));
            break;
        case "usespin":
            // When the balance is too small, MinusSpinTicket returns false and leaves the balance
            // as it was.
            if (!controller.MinusSpinTicket(int.Parse(args[++i])))
            {
                Console.WriteLine($"  not enough spin tickets: {controller.SpinTicket}");
            }
            break;
        case "ranking":
            ShowRanking(int.Parse(args[++i]));
            break;
        default:
            Console.WriteLine("  unknown tap; use gem, module, chest, addspin N, usespin N or ranking N");
            break;
    }
}

// An ad is started only while the item still has views left today, five a day as the tests show.
void Watch(AdsWatchItem item, Action watchAds)
{
    if (item.IsCanWatchAds())
    {
        watchAds();
    }
    else
    {
        Console.WriteLine("  no views left today");
    }
    Console.WriteLine($"  views left today: {item.numberItemLeft}");
}

void ShowRanking(int rows)
{
    var ranking = new UIRankingPVP();
    for (int row = 0; row < rows; row++)
    {
        // Each row needs its own text object, because Start writes the row's number into
        // txtSTT.text.
        ranking.items.Add(new ItemRankingPVP { txtSTT = new TMPro.TextMeshProUGUI() });
    }
    // Start is private, so it is called by reflection with no arguments, and it numbers the rows
    // from 1.
    typeof(UIRankingPVP).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ranking, null);
    foreach (ItemRankingPVP item in ranking.items)
    {
        Console.WriteLine($"  {item.txtSTT.text}");
    }
}
