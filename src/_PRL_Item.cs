/// <summary>
/// Lists thirteen named items, numbered 0 to 12 in declaration order, so reordering changes their
/// values.
/// </summary>
public enum _PRL_Item {
	kolo_przednie_lewe,
	kolo_przednie_prawe,
	kolo_tylne_lewe,
	kolo_tylne_prawe,
	swiatla_stop,
	swiatla_kierunkowskaz_lewy,
	swiatla_kierunkowskaz_prawy,
	swiatla_cofania,
	swiatla_pozycja,
	swiatla_mijania,
	swiatla_drogowe,
	swiatla_przeciwmgielne,
	rura_wydechowa
}
