


Prologue

	Chapter 1