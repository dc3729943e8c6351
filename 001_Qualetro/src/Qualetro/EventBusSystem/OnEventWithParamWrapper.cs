namespace Qualetro.EventBusSystem
{
	// Token: 0x02000252 RID: 594
	// (Invoke) Token: 0x06001ADE RID: 6878
	public delegate void OnEventWithParamWrapper(object type, object param);
}
