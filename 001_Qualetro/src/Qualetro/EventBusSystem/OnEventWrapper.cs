namespace Qualetro.EventBusSystem
{
	// Token: 0x02000251 RID: 593
	// (Invoke) Token: 0x06001ADA RID: 6874
	public delegate void OnEventWrapper(object type);
}
