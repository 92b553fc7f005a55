/// <summary>
/// Names of Nico's object and of his inventory items, shared by the chapter 1 scripts.
/// </summary>
public static class AssetsManager
{
    public const string NICO = "NICO";
    public const string NICO_Bar = "NICO_Bar";
    public const string NICO_CreditCard = "NICO_CreditCard";
    public const string NICO_Engine = "NICO_Engine";
    public const string NICO_Money = "NICO_Money";
    public const string NICO_Tools = "NICO_Tools";
}
