// Stand-in for the SimpleJSON library: only the namespace that ChartboostSDK/CBImpressionError.cs
// names; nothing in it is called.
namespace SimpleJSON {
}
