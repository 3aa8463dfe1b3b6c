<?xml version="1.0" encoding="utf-8"?>
<!-- Stand-in for the documentation tools' manifest transform: one topic for each namespace and for each type and
     member its elements reach. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:key name="api" match="/reflection/apis/api" use="@id" />
  <xsl:template match="/">
    <xsl:variable name="namespaces" select="/reflection/apis/api[apidata/@group='namespace']" />
    <xsl:variable name="types" select="key('api', $namespaces/elements/element/@api)" />
    <topics>
      <xsl:for-each select="$namespaces | $types | key('api', $types/elements/element/@api)">
        <topic id="{@id}" />
      </xsl:for-each>
    </topics>
  </xsl:template>
</xsl:stylesheet>
